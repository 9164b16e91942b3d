using UnityEngine;

/// <summary>
/// Stats panel of the weapon pane: the focused gun's damage and fire rate at its upgrade level,
/// clip size, reload time and heat.
/// </summary>
public class WeaponStatisticsController : MonoBehaviour
{
	public TextMesh Damage;
	public TextMesh FireRate;
	public TextMesh ClipSize;
	public TextMesh Reload;
	public TextMesh Heat;

	public void SetStats(int id)
	{
		int lv = GunData.GetGunUpgradeLv(id);
		Damage.text = GunData.GetGunDMG(id, lv).ToString("0.#");
		FireRate.text = GunData.GetGunFireRate(id, lv).ToString("0.#");
		ClipSize.text = GunData.GetGunCS(id).ToString();
		Reload.text = GunData.GetGunReloadTime(id).ToString("0.#") + " s";
		Heat.text = ((int)GunData.GetGunOVERHEATED(id)).ToString() + "/" + GunData.GetGunOVERHEAT(id, 0).ToString();
	}
}
