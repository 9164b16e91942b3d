using UnityEngine;

/// <summary>
/// Cool down button of the weapon pane: shown with its price while the focused gun is at least
/// half overheated (the rule WeaponController.CoolDownWeapon applies); a tap asks for the cool down.
/// </summary>
public class CoolDownWeaponButton : MonoBehaviour, IClickable
{
	public WeaponController weaponController;
	public TextMesh Cost;

	public void UpdateCoolDown()
	{
		int id = weaponController.IDFocus;
		gameObject.SetActive((GunData.GetGunOVERHEATED(id) * 1.0f) / (GunData.GetGunOVERHEAT(id, 0) * 1.0f) >= 0.5f);
		Cost.text = ((int)GunData.GetGunOVERHEATCost(id, 0)).ToString();
	}

	public float Clicked()
	{
		weaponController.CoolDownWeapon();
		return 0;
	}
}
