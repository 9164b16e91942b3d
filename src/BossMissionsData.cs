using System.Globalization;
using UnityEngine;

/// <summary>
/// Static lookup over the boss mission table: every fifth mission is a boss mission and row n
/// (after a header row) holds mission 5 * n. Missions above 90 read the random mission that
/// MissionData chose.
/// </summary>
public class BossMissionsData : MonoBehaviour
{
	private static string[] lines;

	private static bool Init;

	private static TextAsset tsv = null;

	private static void Initialize()
	{
		if (!Init)
		{
			tsv = Resources.Load("Data/BOSS_MISSIONS") as TextAsset;
			lines = tsv.text.Split('\n');
			Init = true;
		}
	}

	private static float Number(int mission, int column)
	{
		if (!Init)
		{
			Initialize();
		}
		int row = Mathf.Clamp(MissionData.GetTableMission(mission) / 5, 1, MissionData.MissionsCount / 5);
		return float.Parse(lines[row].Split('\t')[column], NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Added to the HP, time to reach the player (negative = faster) and damage of the enemies of a
	/// boss mission.
	/// </summary>
	public static float GetMissionHPBonus(int mission)
	{
		return Number(mission, 1);
	}

	public static float GetMissionSPDBonus(int mission)
	{
		return Number(mission, 2);
	}

	public static float GetMissionDMGBonus(int mission)
	{
		return Number(mission, 3);
	}

	public static int GetMissionShareGold(int mission)
	{
		return (int)Number(mission, 4);
	}

	public static int GetMissionShareNormal(int mission)
	{
		return (int)Number(mission, 5);
	}

	/// <summary>
	/// The boss's own HP and the damage of its hits.
	/// </summary>
	public static float GetBossHP(int mission)
	{
		return Number(mission, 6);
	}

	public static float GetBossDMG(int mission)
	{
		return Number(mission, 7);
	}
}
