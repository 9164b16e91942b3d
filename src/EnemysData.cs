/*
 * Looks up normal enemy stats in the Data/ENEMIES text resource, which is loaded once and split
 * into lines on first use. Each getter picks a single line from the enemy type and colour, splits
 * it on tabs and reads one column. Floats accept either a comma or a dot as the decimal mark,
 * while integers are parsed with the current culture.
 */
using System;
using System.Globalization;
using UnityEngine;

public class EnemysData : MonoBehaviour
{
	private static string[] lines;

	private static bool Init;

	private static TextAsset tsv = null;

	private static void Initialize()
	{
		if (!Init)
		{
			tsv = Resources.Load("Data/ENEMIES") as TextAsset;
			lines = tsv.text.Split('\n');
			Init = true;
		}
	}

	public static string GetEnemyDesc(EnemysNormalType NormalType, EnemyColorEnum ColorType)
	{
		if (!Init)
		{
			Initialize();
		}
		string result;
		string[] array = lines[(int)NormalType * 6 + 1 + (int)ColorType].Split('\t');
		result = array[5];
		return result;
	}

	public static float GetEnemyHP(EnemysNormalType NormalType, EnemyColorEnum ColorType)
	{
		if (!Init)
		{
			Initialize();
		}
		string result;
		string[] array = lines[(int)NormalType * 6 + 1 + (int)ColorType].Split('\t');
		result = array[8];
		// Replacing ',' with '.' before the invariant parse lets both 1,5 and 1.5 read as 1.5.
		return float.Parse(result.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	public static float GetEnemySPD(EnemysNormalType NormalType, EnemyColorEnum ColorType)
	{
		if (!Init)
		{
			Initialize();
		}
		string result;
		string[] array = lines[(int)NormalType * 6 + 1 + (int)ColorType].Split('\t');
		result = array[9];
		return float.Parse(result.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	public static float GetEnemyDMG(EnemysNormalType NormalType, EnemyColorEnum ColorType)
	{
		if (!Init)
		{
			Initialize();
		}
		string result;
		string[] array = lines[(int)NormalType * 6 + 1 + (int)ColorType].Split('\t');
		result = array[10];
		return float.Parse(result.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	public static int GetEnemySilverForKill(EnemysNormalType NormalType, EnemyColorEnum ColorType)
	{
		if (!Init)
		{
			Initialize();
		}
		string result;
		string[] array = lines[(int)NormalType * 6 + 1 + (int)ColorType].Split('\t');
		result = array[13];
		// A blank or non-numeric cell throws FormatException here; the integer columns get no
		// comma handling.
		return int.Parse(result);
	}

	public static int GetEnemyEXP(EnemysNormalType NormalType, EnemyColorEnum ColorType)
	{
		if (!Init)
		{
			Initialize();
		}
		string result;
		string[] array = lines[(int)NormalType * 6 + 1 + (int)ColorType].Split('\t');
		result = array[14];
		return int.Parse(result);
	}

	public static int GetEnemyARMOR(EnemysNormalType NormalType, EnemyColorEnum ColorType)
	{
		if (!Init)
		{
			Initialize();
		}
		string result;
		string[] array = lines[(int)NormalType * 6 + 1 + (int)ColorType].Split('\t');
		result = array[12];
		return int.Parse(result);
	}

	public static float GetEnemyATACKDEALAY(EnemysNormalType NormalType, EnemyColorEnum ColorType)
	{
		if (!Init)
		{
			Initialize();
		}
		string result;
		string[] array = lines[(int)NormalType * 6 + 1 + (int)ColorType].Split('\t');
		result = array[11];
		return float.Parse(result.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
	}
}
