using System.Globalization;
using UnityEngine;

/// <summary>
/// Static lookup over the mission table (row = mission 1..90 after a header row) and the mission
/// the menu hands on to the loading screen and the mission scene. Missions above 90 run a random
/// mission of the table, chosen when MissionToRun is set.
/// </summary>
public class MissionData : MonoBehaviour
{
	private static string[] lines;

	private static bool Init;

	private static TextAsset tsv = null;

	public const int MissionsCount = 90;

	public static int missionToRun;

	private static int missionToRunRandom;

	private static void Initialize()
	{
		if (!Init)
		{
			tsv = Resources.Load("Data/MISSIONS") as TextAsset;
			lines = tsv.text.Split('\n');
			Init = true;
		}
	}

	/// <summary>
	/// Setting the mission also sets the mode and difficulty from its row; a mission above 90
	/// draws a new random mission first.
	/// </summary>
	public static int MissionToRun
	{
		get { return missionToRun; }
		set
		{
			missionToRun = value;
			if (value > MissionsCount)
			{
				missionToRunRandom = Random.Range(1, MissionsCount + 1);
			}
			GameModeToRun = GetMissionMode(value);
			GameDifficultyToRun = GetMissionDifficulty(value);
		}
	}

	public static int MissionToRunRandom
	{
		get
		{
			if (missionToRunRandom == 0)
			{
				missionToRunRandom = Random.Range(1, MissionsCount + 1);
			}
			return missionToRunRandom;
		}
	}

	public static GameModeEnum GameModeToRun { get; private set; }

	public static GameDifficultyEnum GameDifficultyToRun { get; private set; }

	/// <summary>
	/// The table mission that stands for a mission number: itself for 1..90, the random mission
	/// above 90 (below 1 reads mission 1).
	/// </summary>
	public static int GetTableMission(int mission)
	{
		return mission > MissionsCount ? MissionToRunRandom : Mathf.Max(mission, 1);
	}

	private static string Cell(int mission, int column)
	{
		if (!Init)
		{
			Initialize();
		}
		return lines[GetTableMission(mission)].Split('\t')[column].Trim();
	}

	private static float Number(int mission, int column)
	{
		return float.Parse(Cell(mission, column), NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Pass conditions and rewards grow with difficulty: Easy x1, Normal x1.5, Hard x2.
	/// </summary>
	private static float Factor(GameDifficultyEnum difficulty)
	{
		return 1f + 0.5f * (int)difficulty;
	}

	public static GameModeEnum GetMissionMode(int mission)
	{
		return (GameModeEnum)System.Enum.Parse(typeof(GameModeEnum), Cell(mission, 1));
	}

	public static GameDifficultyEnum GetMissionDifficulty(int mission)
	{
		return (GameDifficultyEnum)System.Enum.Parse(typeof(GameDifficultyEnum), Cell(mission, 2));
	}

	public static string GetMissionScene()
	{
		return Cell(missionToRun, 3);
	}

	public static int GetConditionToPassKillMode(GameDifficultyEnum difficulty, int mission)
	{
		return (int)(Number(mission, 4) * Factor(difficulty));
	}

	public static float GetConditionToPassSurvive(GameDifficultyEnum difficulty, int mission)
	{
		return Number(mission, 5) * Factor(difficulty);
	}

	public static float GetNormalCoinsReward(GameDifficultyEnum difficulty, int mission)
	{
		return Number(mission, 6) * Factor(difficulty);
	}

	public static float GetGoldCoinsReward(GameDifficultyEnum difficulty, int mission)
	{
		return Number(mission, 7) * Factor(difficulty);
	}

	/// <summary>
	/// Added to the enemies' HP, time to reach the player (negative = faster) and damage.
	/// </summary>
	public static float GetMissionHPBonus(int mission)
	{
		return Number(mission, 8);
	}

	public static float GetMissionSPDBonus(int mission)
	{
		return Number(mission, 9);
	}

	public static float GetMissionDMGBonus(int mission)
	{
		return Number(mission, 10);
	}

	/// <summary>
	/// Weather chances in percent.
	/// </summary>
	public static int GetFogChance(int mission)
	{
		return (int)Number(mission, 11);
	}

	public static int GetRainChance(int mission)
	{
		return (int)Number(mission, 12);
	}

	public static int GetSnowChance(int mission)
	{
		return (int)Number(mission, 13);
	}

	public static int GetMissionShareGold(int mission)
	{
		return (int)Number(mission, 14);
	}

	public static int GetMissionShareNormal(int mission)
	{
		return (int)Number(mission, 15);
	}

	/// <summary>
	/// The zombie the loading screen introduces: type * 5 + colour + 1, 0 = none.
	/// </summary>
	public static int GetZombieIDinLoader(int mission)
	{
		return (int)Number(mission, 16);
	}

	/// <summary>
	/// The enemy ids (as GetZombieIDinLoader counts them) that spawn in the mission, the new
	/// zombie among them, and the number of enemies in one wave.
	/// </summary>
	public static int[] GetMissionEnemys(int mission)
	{
		string[] ids = Cell(mission, 17).Split(',');
		int[] result = new int[ids.Length];
		for (int i = 0; i < ids.Length; i++)
		{
			result[i] = int.Parse(ids[i], CultureInfo.InvariantCulture);
		}
		return result;
	}

	public static int GetMissionWaveSize(int mission)
	{
		return (int)Number(mission, 18);
	}
}
