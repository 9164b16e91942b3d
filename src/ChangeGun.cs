/*
 * Weapon-swap button; it stays active only when both the primary and secondary weapon IDs are
 * above 0.
 */
using UnityEngine;

public class ChangeGun : MonoBehaviour ,IClickable {
	public GUIController guiController;
	void Start(){
		if (GunData.GetPrimaryWeapon () > 0 && GunData.GetSecondaryWeapon () > 0) {
			gameObject.SetActive (true);
		} else {
			gameObject.SetActive (false); 
		}
	}
	public float Clicked(){
		guiController.ChangeGun();
		return 0;
	}
}
