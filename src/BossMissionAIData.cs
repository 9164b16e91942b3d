/*
 * Reads boss AI chances per mission from the Data/BOSS_AI text resource, which is loaded once and
 * split into lines on first use. Each getter takes the line whose index equals the mission number,
 * splits it on tabs and parses one column as a float with the invariant culture, so decimals must
 * use a dot.
 */
using System;
using System.Globalization;
using UnityEngine;

public class BossMissionAIData : MonoBehaviour
{
	private static string[] lines;

	private static bool Init;

	private static TextAsset tsv = null;

	private static void Initialize()
	{
		if (!Init)
		{
			tsv = Resources.Load("Data/BOSS_AI") as TextAsset;
			// Every getter indexes this array directly, so a mission number past the last line
			// throws IndexOutOfRangeException.
			lines = tsv.text.Split('\n');
			Init = true;
		}
	}

	public static float GetAIWalkChance(int Mission)
	{
		if (!Init)
		{
			Initialize();
		}
		// Column map: 1 normal move, 2 walk, 3 walk Z, 4 special move, 5 throw, 6 jump 3, 7 jump
		// 2, 8 jump 1. Each call splits the whole line again.
		string[] array = lines[Mission].Split('\t');
		return float.Parse(array[2], NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	public static float GetAIWalkZChance(int Mission)
	{
		if (!Init)
		{
			Initialize();
		}
		string[] array = lines[Mission].Split('\t');
		return float.Parse(array[3], NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	public static float GetAIJump1Chance(int Mission)
	{
		if (!Init)
		{
			Initialize();
		}
		string[] array = lines[Mission].Split('\t');
		// The jump columns run in reverse order: Jump1 reads column 8 and Jump3 reads column 6.
		return float.Parse(array[8], NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	public static float GetAIJump2Chance(int Mission)
	{
		if (!Init)
		{
			Initialize();
		}
		string[] array = lines[Mission].Split('\t');
		return float.Parse(array[7], NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	public static float GetAIJump3Chance(int Mission)
	{
		if (!Init)
		{
			Initialize();
		}
		string[] array = lines[Mission].Split('\t');
		return float.Parse(array[6], NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	public static float GetAIThrowChance(int Mission)
	{
		if (!Init)
		{
			Initialize();
		}
		string[] array = lines[Mission].Split('\t');
		return float.Parse(array[5], NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	public static float GetAINormalMoveChance(int Mission)
	{
		if (!Init)
		{
			Initialize();
		}
		string[] array = lines[Mission].Split('\t');
		return float.Parse(array[1], NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	public static float GetAISpecialMoveChance(int Mission)
	{
		if (!Init)
		{
			Initialize();
		}
		string[] array = lines[Mission].Split('\t');
		return float.Parse(array[4], NumberStyles.Float, CultureInfo.InvariantCulture);
	}
}
