using System.Globalization;
using UnityEngine;

/// <summary>
/// Static lookup over the mercenary table (row = mercenary id 1..5 after a header row) and the
/// saved state: bought, upgrade level 0..5 and the hired id (0 = none).
/// </summary>
public class MercenaryData : MonoBehaviour
{
	private static string[] lines;

	private static bool Init;

	private static TextAsset tsv = null;

	private static void Initialize()
	{
		if (!Init)
		{
			tsv = Resources.Load("Data/MERCENARIES") as TextAsset;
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

	private static int Number(int id, int column)
	{
		return int.Parse(Cell(id, column), CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// A stat at an upgrade level: its base column plus the next column per level.
	/// </summary>
	private static int Stat(int id, int column, int upgrade)
	{
		return Number(id, column) + upgrade * Number(id, column + 1);
	}

	public static int GetMercenaryLevelLock(int id)
	{
		return Number(id, 2);
	}

	public static int GetMercenaryGoldUnlock(int id)
	{
		return Number(id, 3);
	}

	/// <summary>
	/// The special skill and its power in percent.
	/// </summary>
	public static MercenaryEnumSkill GetSkill(int id)
	{
		return (MercenaryEnumSkill)System.Enum.Parse(typeof(MercenaryEnumSkill), Cell(id, 4));
	}

	public static int GetSkillPower(int id, int upgrade)
	{
		return Stat(id, 5, upgrade);
	}

	/// <summary>
	/// Level 0 is the unlock price, level n the price of upgrade n (levels past 5 read level 5).
	/// </summary>
	public static int GetMercenaryCost(int id, int lv)
	{
		return Number(id, 7 + Mathf.Clamp(lv, 0, 5));
	}

	/// <summary>
	/// HP.
	/// </summary>
	public static int GetSurvive(int id, int upgrade)
	{
		return Stat(id, 13, upgrade);
	}

	/// <summary>
	/// Chance of a headshot in percent.
	/// </summary>
	public static int GetHeadShot(int id, int upgrade)
	{
		return Stat(id, 15, upgrade);
	}

	/// <summary>
	/// Chance to hit in percent.
	/// </summary>
	public static int GetProfiency(int id, int upgrade)
	{
		return Stat(id, 17, upgrade);
	}

	/// <summary>
	/// Damage of one shot.
	/// </summary>
	public static int GetDamage(int id, int upgrade)
	{
		return Stat(id, 19, upgrade);
	}

	/// <summary>
	/// Shots a minute.
	/// </summary>
	public static int GetFRate(int id, int upgrade)
	{
		return Stat(id, 21, upgrade);
	}

	public static bool MercenaryIsBought(int id)
	{
		return PlayerPrefs.GetInt("MercenaryBought" + id.ToString(), 0) == 1;
	}

	public static void MercenaryBuy(int id)
	{
		PlayerPrefs.SetInt("MercenaryBought" + id.ToString(), 1);
		PlayerPrefs.Save();
	}

	public static int GetMercenaryUpgradeLv(int id)
	{
		return PlayerPrefs.GetInt("MercenaryUpgradeLv" + id.ToString(), 0);
	}

	public static void SetMercenaryUpgradeLv(int id, int lv)
	{
		PlayerPrefs.SetInt("MercenaryUpgradeLv" + id.ToString(), lv);
		PlayerPrefs.Save();
	}

	public static int MercenaryHired()
	{
		return PlayerPrefs.GetInt("MercenaryHired", 0);
	}

	public static void MercenaryHire(int id)
	{
		PlayerPrefs.SetInt("MercenaryHired", id);
		PlayerPrefs.Save();
	}
}
