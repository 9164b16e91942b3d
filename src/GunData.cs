using System.Globalization;
using UnityEngine;

/// <summary>
/// Static lookup over the weapon table (row = gun id 1..15 after a header row) and each gun's saved
/// state. On a first run gun 1 is bought and primary.
/// </summary>
public class GunData : MonoBehaviour
{
	private static string[] lines;

	private static bool Init;

	private static TextAsset tsv = null;

	private static void Initialize()
	{
		if (!Init)
		{
			tsv = Resources.Load("Data/GUNS") as TextAsset;
			lines = tsv.text.Split('\n');
			Init = true;
		}
	}

	private static string Cell(int id, int column)
	{
		if (!Init)
		{
			Initialize();
		}
		return lines[id].Split('\t')[column].Trim();
	}

	private static float Number(int id, int column)
	{
		return float.Parse(Cell(id, column), NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	public static string GetGunName(int id)
	{
		return Cell(id, 1);
	}

	public static int GetGunLevelLock(int id)
	{
		return (int)Number(id, 2);
	}

	public static int GetGunGoldUnlock(int id)
	{
		return (int)Number(id, 3);
	}

	public static bool GunIsPremium(int id)
	{
		return Number(id, 4) == 1;
	}

	public static int GetGunUpgradeCount(int id)
	{
		return (int)Number(id, 5);
	}

	/// <summary>
	/// Level 0 is the unlock price, level n the price of upgrade n; levels past the table's five
	/// read the last one.
	/// </summary>
	public static int GetGunCost(int id, int lv)
	{
		return (int)Number(id, 6 + Mathf.Clamp(lv, 0, 5));
	}

	/// <summary>
	/// Clip size: the rounds of one magazine.
	/// </summary>
	public static int GetGunCS(int id)
	{
		return (int)Number(id, 12);
	}

	public static int GetGunAmmmoCost(int id)
	{
		return (int)Number(id, 13);
	}

	/// <summary>
	/// Heat capacity (one shot adds one) and the price of a cool-down; the same at every level.
	/// </summary>
	public static int GetGunOVERHEAT(int id, int lv)
	{
		return (int)Number(id, 14);
	}

	public static float GetGunOVERHEATCost(int id, int lv)
	{
		return Number(id, 15);
	}

	/// <summary>
	/// Damage of one shot and shots a second at upgrade level lv.
	/// </summary>
	public static float GetGunDMG(int id, int lv)
	{
		return Number(id, 16) + lv * Number(id, 17);
	}

	public static float GetGunFireRate(int id, int lv)
	{
		return Number(id, 18) + lv * Number(id, 19);
	}

	/// <summary>
	/// Seconds a reload takes.
	/// </summary>
	public static float GetGunReloadTime(int id)
	{
		return Number(id, 20);
	}

	public static bool GunIsBought(int id)
	{
		return PlayerPrefs.GetInt("GunBought" + id.ToString(), id == 1 ? 1 : 0) == 1;
	}

	/// <summary>
	/// Owning gun id completes weapon achievement id ("Unlock the ...").
	/// </summary>
	public static void GunBuy(int id)
	{
		PlayerPrefs.SetInt("GunBought" + id.ToString(), 1);
		AchievementData.SetAchievementCompleteProgress(id, 100);
	}

	public static int GetGunUpgradeLv(int id)
	{
		return PlayerPrefs.GetInt("GunUpgradeLv" + id.ToString(), 0);
	}

	public static void SetGunUpgradeLv(int id, int lv)
	{
		PlayerPrefs.SetInt("GunUpgradeLv" + id.ToString(), lv);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Stored reserve ammo; a gun starts with four magazines.
	/// </summary>
	public static int GetGunAmmo(int id)
	{
		return PlayerPrefs.GetInt("GunAmmo" + id.ToString(), 4 * GetGunCS(id));
	}

	public static void SetGunAmmo(int id, int ammo)
	{
		PlayerPrefs.SetInt("GunAmmo" + id.ToString(), ammo);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Adds one magazine to the stored ammo.
	/// </summary>
	public static void BuyCS(int id)
	{
		SetGunAmmo(id, GetGunAmmo(id) + GetGunCS(id));
	}

	public static float GetGunOVERHEATED(int id)
	{
		return PlayerPrefs.GetFloat("GunOverheated" + id.ToString(), 0);
	}

	public static void SetGunOVERHEATED(int id, float overheated)
	{
		PlayerPrefs.SetFloat("GunOverheated" + id.ToString(), overheated);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Equipped gun ids, 0 = none.
	/// </summary>
	public static int GetPrimaryWeapon()
	{
		return PlayerPrefs.GetInt("PrimaryWeapon", 1);
	}

	public static void SetPrimaryWeapon(int id)
	{
		PlayerPrefs.SetInt("PrimaryWeapon", id);
		PlayerPrefs.Save();
	}

	public static int GetSecondaryWeapon()
	{
		return PlayerPrefs.GetInt("SecondaryWeapon", 0);
	}

	public static void SetSecondaryWeapon(int id)
	{
		PlayerPrefs.SetInt("SecondaryWeapon", id);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// The second slot opens at player level 2, when the second gun does.
	/// </summary>
	public static bool SecondaryGunIsUnlocked()
	{
		return Global.Lvl >= 2;
	}
}
