using UnityEngine;

public class WFX_Demo_Wall : MonoBehaviour {
	public WFX_Demo demo;
	
	void OnMouseDown() {
		// získani pozice kliknuti na stene
		RaycastHit hit = new RaycastHit();
		if (collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 9999)) {
			// vytvoreni nove vypichy a nastaveni hm mista kde se vytvori
			GameObject obj = demo.spawnParticle();
			obj.transform.position = hit.point;
			// zarovnani k normale
    		obj.transform.rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
		}
	}
}
