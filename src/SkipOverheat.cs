using UnityEngine;

/// <summary>
/// Overheat skip label that, while time runs, tests each touch against a 300 by 80 pixel box
/// centred on its screen position. A touch that begins inside calls gameController.SkipOverheat,
/// shows the returned cost as a "-N" label and hides this object.
/// </summary>
public class SkipOverheat : MonoBehaviour {
	public GameController gameController;
	float posforOHAmmox;
	float posforOHAmmoy;
	public GameObject OverHeatParticle;
	Vector2 temppos;
	// Update is called once per frame
	void Update () {
		if(Time.timeScale != 0){
			for (int i = 0; i < Input.touchCount; i++) {
				// Projects through the GUI camera so the box is measured in the same screen pixels
				// as touch positions.
				temppos = (Vector2)gameController.playercontroller.cameragui.WorldToScreenPoint (transform.position);
				posforOHAmmox = Input.GetTouch (i).position.x - temppos.x;
				posforOHAmmoy = Input.GetTouch (i).position.y - temppos.y;
				if (150 > posforOHAmmox && posforOHAmmox > -150 && 40 > posforOHAmmoy && posforOHAmmoy > -40) {
					if (Input.GetTouch (i).phase == TouchPhase.Began) {
						((GameObject)Instantiate(OverHeatParticle)).GetComponent<TextMesh>().text = "-" + gameController.SkipOverheat().ToString();
						gameObject.SetActive (false);
					}
				}
			}
		}
	}
}
