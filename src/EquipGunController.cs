using UnityEngine;

/// <summary>
/// Equip panel of the weapon pane, opened by WeaponController.EquipWeapon: shows the guns in the
/// primary and secondary slots, and its two slot buttons put the focused gun in that slot.
/// </summary>
public class EquipGunController : MonoBehaviour
{
	public WeaponController weaponController;
	public SpriteRenderer PrimaryPlaceHolder;
	public SpriteRenderer SecondaryPlaceHolder;
	public GameObject SecondaryLocked;

	public void UpdateView()
	{
		PrimaryPlaceHolder.sprite = GetSprite(GunData.GetPrimaryWeapon());
		SecondaryPlaceHolder.sprite = GetSprite(GunData.GetSecondaryWeapon());
		SecondaryLocked.SetActive(GunData.SecondaryGunIsUnlocked() == false);
	}

	Sprite GetSprite(int id)
	{
		if (id == 0)
		{
			return null;
		}
		return weaponController.gunSwipe.WeaponsTexture[id - 1];
	}

	/// <summary>
	/// A gun that sits in the other slot swaps places with this slot's gun, so one gun never fills
	/// both slots.
	/// </summary>
	public void EquipPrimary()
	{
		int id = weaponController.IDFocus;
		if (GunData.GetSecondaryWeapon() == id)
		{
			GunData.SetSecondaryWeapon(GunData.GetPrimaryWeapon());
		}
		GunData.SetPrimaryWeapon(id);
		Close();
	}

	/// <summary>
	/// Does nothing while the secondary slot is locked.
	/// </summary>
	public void EquipSecondary()
	{
		if (GunData.SecondaryGunIsUnlocked() == false)
		{
			return;
		}
		int id = weaponController.IDFocus;
		if (GunData.GetPrimaryWeapon() == id)
		{
			GunData.SetPrimaryWeapon(GunData.GetSecondaryWeapon());
		}
		GunData.SetSecondaryWeapon(id);
		Close();
	}

	void Close()
	{
		gameObject.SetActive(false);
		Global.BackAction = null;
		weaponController.UpdateStats();
	}
}
