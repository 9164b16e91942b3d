/*
 * Reads achievement definitions from a tab-separated text resource and keeps each achievement's
 * progress and reward state in PlayerPrefs. The resource is loaded and split into rows once, on
 * the first accessor call. Row N holds achievement N, and each getter splits its row by tabs again
 * and returns one column. Progress and reward flags are keyed by the same id, so ids 1 to
 * GetAchievementsCount() must match the row numbers. The AnyAchievementToTake methods combine
 * both: an achievement is claimable when its progress reads 100 and its reward flag is unset.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementData : MonoBehaviour {
	static TextAsset tsv = null;	
	static string[] lines;
	static bool Init = false;
	
	static Dictionary<string, int> values;
	static Dictionary<string, int> IndexByName;
	
	/// <summary>
	/// Loads the resource only while Init is false, and every row accessor checks that flag first,
	/// so callers need no setup call.
	/// </summary>
	static void Initialize()
	{
		if (Init == false)
		{
			tsv = Resources.Load("Data/ACHIEVEMENTS") as TextAsset;  
			lines = tsv.text.Split ('\n');
			Init = true;
		}
	}

    public static void SetAchievementCompleteProgress(int Achievement, int Progress)
    {
        PlayerPrefs.SetInt("AchievementComplete" + Achievement.ToString(), Progress);
        PlayerPrefs.Save();
    }

	public static int GetAchievementCompleteProgress(int Achievement)
	{
        // Values are stored unclamped, and this read turns an over-target value into 100. For
        // example, a stored 300 reads as 100 and counts as complete.
        return Mathf.Clamp(PlayerPrefs.GetInt("AchievementComplete" + Achievement.ToString(), 0), 0, 100);
	}

    public static bool AchievementRewardTaken(int Achievement)
    {
        return PlayerPrefs.GetInt("AchievementRewardTaken" + Achievement.ToString(), 0) == 1;
    }

    public static bool AnyAchievementToTake()
    {
        int num = GetAchievementsCount();
        for (int i = 1; i <= num; i++)
        {
            if (GetAchievementCompleteProgress(i) == 100 && AchievementRewardTaken(i) == false)
            {
                return true;
            }
        }
        return false;
    }

    public static bool AnyAchievementToTake(AchievementsEnum achievementsEnum)
    {
        int num = GetAchievementsCount();
        for (int i = 1; i <= num; i++)
        {
            if (achievementsEnum == GetAchievementType(i))
            {
                if (GetAchievementCompleteProgress(i) == 100 && AchievementRewardTaken(i) == false)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public static int AnyAchievementToTakeNum(AchievementsEnum achievementsEnum)
    {
		// Returns the lowest claimable id in the category, or 0 when there is none. Callers check
		// AnyAchievementToTake first, so they do not pass 0 on.
		int num = GetAchievementsCount();
		for (int i = 1; i <= num; i++)
		{
			if (achievementsEnum == GetAchievementType(i))
			{
				if (GetAchievementCompleteProgress(i) == 100 && AchievementRewardTaken(i) == false)
				{
					return i;
				}
			}
		}
		return 0;
    }

    public static void AchievementTakeReward(int Achievement)
    {
        PlayerPrefs.SetInt("AchievementRewardTaken" + Achievement.ToString(), 1);
        PlayerPrefs.Save();
    }

	public static string GetAchievementName(int Achievement)
	{
		if(Init == false) Initialize();
		
		// Columns in use are 1 type, 3 order, 4 name, 5 require, 6 aim, 7 quantity, 8 currency and
		// 9 reward. Row 0 is not reached, because ids start at 1.
		string[] split = lines[Achievement].Split ('\t');
		
		return split[4];
	}

	public static string GetAchievementRequire(int Achievement)
	{
		if(Init == false) Initialize();
		
		string[] split = lines[Achievement].Split ('\t');
		
		return split[5];
	}

	public static string GetAchievementAIM(int Achievement)
	{
		if(Init == false) Initialize();
		
		string[] split = lines[Achievement].Split ('\t');
		
		return split[6];
	}

	public static string GetAchievementQUANTITY(int Achievement)
	{
		if(Init == false) Initialize();
		
		string[] split = lines[Achievement].Split ('\t');
		
		return split[7];
	}

    /// <summary>
    /// Reward
    /// </summary>

	public static int GetAchievementREWARD(int Achievement)
	{
		if(Init == false) Initialize();
		
		string[] split = lines[Achievement].Split ('\t');
		
		// int.Parse throws if the column is not a whole number.
		return int.Parse(split[9]);
	}

    /// <summary>
    /// Order on pane
    /// </summary>

	public static int GetAchievementORDER(int Achievement)
	{
		if(Init == false) Initialize();
		
		string[] split = lines[Achievement].Split ('\t');
		
		// Callers pass this value to AchievementsSwipe.GoToFocus as the row to scroll to.
		return int.Parse(split[3]);
	}

	public static int GetAchievementsCount()
	{
		// Ids run from 1 to this fixed count, which is why the loops here use an inclusive upper
		// bound.
		return 33;
	}

	public static int GetAchievementsCount(AchievementsEnum achievementsEnum)
	{
		int index = 0;
		
		// Counts the matching rows so that AchievementsSwipe.Init can size its item array.
		for (int i = 1; i < GetAchievementsCount() + 1; i++ )
		{
			if (GetAchievementType(i) == achievementsEnum)
				index++;
		}
		
		return index;
	}

	public static AchievementsEnum GetAchievementType(int Achievement)
	{
		if(Init == false) Initialize();
		
		string[] split = lines[Achievement].Split ('\t');

		// Any other label falls through to WEAPONS.
		switch (split[1])
		{
			case "WEAPON ACHIEVEMENT":
				return AchievementsEnum.WEAPONS;
			case "KILLS ACHIVEMENT":
				return AchievementsEnum.KILLS;
			case "BOOSTS ACHIEVEMENT":
				return AchievementsEnum.BOOSTS;
		}
		return AchievementsEnum.WEAPONS;
	}

	public static CurrencyEnum GetAchievementCurrencyEnum(int Achievement)
	{
		if(Init == false) Initialize();
		
		string[] split = lines[Achievement].Split ('\t');
		
		// Any other value falls through to NormalCoins.
		switch (split[8])
		{
			case "CASH":
				return CurrencyEnum.NormalCoins;
			case "GOLD":
				return CurrencyEnum.GoldCoins;
		}
		return CurrencyEnum.NormalCoins;
	}
}
