using UnityEngine;

/// <summary>
/// Armory tabs: shows the armour or the bombs page; the chosen tab icon grows to 1.25 and stays
/// opaque, the other drops to half alpha.
/// </summary>
public class WeaponsController : MonoBehaviour
{
	public GameObject Armors,Bombs;
	public GameObject ArmorsIco,BombsIco;
	public WeaponsPaneEnum weaponsPaneEnum;

	void Start()
	{
		EnumUpdate();
	}

	public void SwitchEnum(WeaponsPaneEnum weaponspaneenum)
	{
		weaponsPaneEnum = weaponspaneenum;
		EnumUpdate();
	}

	private void EnumUpdate()
	{
		Armors.SetActive(weaponsPaneEnum == WeaponsPaneEnum.Armors);
		Bombs.SetActive(weaponsPaneEnum == WeaponsPaneEnum.Bombs);
		Tab(ArmorsIco, weaponsPaneEnum == WeaponsPaneEnum.Armors);
		Tab(BombsIco, weaponsPaneEnum == WeaponsPaneEnum.Bombs);
	}

	private void Tab(GameObject ico, bool selected)
	{
		iTween.ScaleTo(ico,iTween.Hash(
			"scale",selected ? Vector3.one*1.25f : Vector3.one,
			"time",1f
			));
		iTween.FadeTo(ico,iTween.Hash(
			"alpha",selected ? 1f : 0.5f,
			"time",0.5f
			));
	}
}
