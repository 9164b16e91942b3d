// The tables and Global's counters that every job reads.
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the table classes against the tab-separated files under Resources/Data, and Global's
/// counters; the base class clears saved progress before each test, so every case starts from a
/// fresh install.
/// </summary>
public class DataRules : Game
{
	/// <summary>A cell of a table file, by row and column name, as the file itself says.</summary>
	static string Cell(string table, int row, string column)
	{
		// Row 0 is the header, so data row n is line n; the header is fully trimmed, a data row
		// only of its '\r'.
		string[] lines = ((TextAsset)Resources.Load("Data/" + table)).text.Split('\n');
		// A column missing from the header gives -1, and the index on the next line then throws,
		// failing the test rather than reading a wrong column.
		int col = Array.IndexOf(lines[0].Trim().Split('\t'), column);
		return lines[row].Trim('\r').Split('\t')[col];
	}

	static float Number(string table, int row, string column)
	{
		return float.Parse(Cell(table, row, column), CultureInfo.InvariantCulture);
	}

	// Global.Exp: 50 to leave level 1, then 350 + 100 (L - 1) a level; one award may pass several.
	[Theory]
	[InlineData(49, 1, 50)]
	[InlineData(50, 2, 500)]
	[InlineData(499, 2, 500)]
	[InlineData(500, 3, 1050)]
	[InlineData(1100, 4, 1700)]
	public void ExperienceRaisesTheLevelAtItsThresholds(int exp, int level, int next)
	{
		// ExpToLvlUp is the cumulative total, not the remainder: 50, then 50 + 450 = 500, 500 +
		// 550 = 1050, 1050 + 650 = 1700, so 499 is still level 2 and 1100 is level 4 aiming at
		// 1700.
		Global.Exp = exp;
		Assert.Equal(level, Global.Lvl);
		Assert.Equal(next, Global.ExpToLvlUp);
	}

	[Fact]
	public void ExperienceAddsUpAcrossAwards()
	{
		// From zero, 30 + 30 = 60 passes 50 for level 2; 440 more makes exactly 500, so reaching a
		// threshold already counts as the next level.
		Global.Exp += 30;
		Global.Exp += 30;
		Assert.Equal(2, Global.Lvl);
		Global.Exp += 440;
		Assert.Equal(3, Global.Lvl);
	}

	[Fact]
	public void WinAndLossStreaks()
	{
		Global.LastGameStatus = LastGame.WIN;
		Global.LastGameStatus = LastGame.WIN;
		Assert.Equal(2, Global.WinGameCounterInRow);
		Assert.Equal(0, Global.LostGameCounterInRow);
		Global.LastGameStatus = LastGame.LOST;
		Global.LastGameStatus = LastGame.LOST;
		Assert.Equal(0, Global.WinGameCounterInRow);
		Assert.Equal(2, Global.LostGameCounterInRow);
		Global.LastGameStatus = LastGame.NONE;
		Assert.Equal(0, Global.LostGameCounterInRow);
		// GameCounterInRow counts every assignment, NONE included: two wins, two losses and one
		// NONE give 5.
		Assert.Equal(5, Global.GameCounterInRow);
	}

	[Fact]
	public void StartingCoinsAreCreditedOnce()
	{
		// A second Init must not credit again: the balances stay at the starting 4500 silver and
		// 10 gold.
		Global.Init();
		Global.Init();
		Assert.Equal(4500m, Silver);
		Assert.Equal(10m, Gold);
	}

	// EnemysData: row type * 6 + 1 + colour; each getter reads its own column (ARMOR is not EXP).
	[Fact]
	public void EnemyGettersReadTheirColumns()
	{
		for (int type = 0; type < 9; type++)
			for (int colour = 0; colour < 5; colour++)
			{
				EnemysNormalType t = (EnemysNormalType)type;
				EnemyColorEnum c = (EnemyColorEnum)colour;
				// Each type takes six rows for five colours, so one row a block is skipped: type
				// 2, colour 3 is row 2*6 + 1 + 3 = 16 with ID 2*5 + 3 + 1 = 14, giving IDs 1 to 45
				// without gaps.
				int row = type * 6 + 1 + colour;
				Assert.Equal((type * 5 + colour + 1).ToString(), Cell("ENEMIES", row, "ID"));
				Assert.Equal(t.ToString(), Cell("ENEMIES", row, "TYPE"));
				Assert.Equal(c.ToString(), Cell("ENEMIES", row, "COLOUR"));
				Assert.Equal(Number("ENEMIES", row, "HP"), EnemysData.GetEnemyHP(t, c));
				Assert.Equal(Number("ENEMIES", row, "SPD"), EnemysData.GetEnemySPD(t, c));
				Assert.Equal(Number("ENEMIES", row, "DMG"), EnemysData.GetEnemyDMG(t, c));
				Assert.Equal(Number("ENEMIES", row, "ATACKDELAY"), EnemysData.GetEnemyATACKDEALAY(t, c));
				Assert.Equal(Number("ENEMIES", row, "ARMOR"), EnemysData.GetEnemyARMOR(t, c));
				Assert.Equal(Number("ENEMIES", row, "SILVER"), EnemysData.GetEnemySilverForKill(t, c));
				Assert.Equal(Number("ENEMIES", row, "EXP"), EnemysData.GetEnemyEXP(t, c));
				Assert.Equal(Cell("ENEMIES", row, "DESC"), EnemysData.GetEnemyDesc(t, c));
			}
		Assert.NotEqual(EnemysData.GetEnemyEXP(EnemysNormalType.Hero, EnemyColorEnum.Red) == 0, EnemysData.GetEnemyARMOR(EnemysNormalType.Hero, EnemyColorEnum.Red) == EnemysData.GetEnemyEXP(EnemysNormalType.Hero, EnemyColorEnum.Red));
	}

	// AchievementData: 33 rows in three tabs, places 1.. in each tab, rewards in their currency.
	[Fact]
	public void AchievementTableFillsThreeTabs()
	{
		Assert.Equal(15, AchievementData.GetAchievementsCount(AchievementsEnum.WEAPONS));
		Assert.Equal(10, AchievementData.GetAchievementsCount(AchievementsEnum.KILLS));
		Assert.Equal(8, AchievementData.GetAchievementsCount(AchievementsEnum.BOOSTS));
		for (int id = 1; id <= 33; id++)
		{
			Assert.Equal((int)Number("ACHIEVEMENTS", id, "REWARD"), AchievementData.GetAchievementREWARD(id));
			Assert.Equal(Cell("ACHIEVEMENTS", id, "CURRENCY") == "GOLD" ? CurrencyEnum.GoldCoins : CurrencyEnum.NormalCoins, AchievementData.GetAchievementCurrencyEnum(id));
			Assert.Equal(Cell("ACHIEVEMENTS", id, "NAME"), AchievementData.GetAchievementName(id));
			// QUANTITY comes back as text; anything that is not a whole number makes int.Parse
			// throw and fails the test.
			Assert.True(int.Parse(AchievementData.GetAchievementQUANTITY(id)) > 0);
		}
		// ORDER is the place within a tab: id 16 is first of KILLS, 25 its tenth and last, 33 the
		// eighth of BOOSTS, so the tabs hold ids 1 to 15, 16 to 25 and 26 to 33.
		Assert.Equal(1, AchievementData.GetAchievementORDER(16));
		Assert.Equal(10, AchievementData.GetAchievementORDER(25));
		Assert.Equal(8, AchievementData.GetAchievementORDER(33));
	}

	// MenuController.InitAchiv counts kills against these goals; progress is capped at 100.
	[Fact]
	public void AchievementProgressAndClaims()
	{
		Assert.Equal(new[] { "1", "50", "200", "500", "2000", "5000" }, Array.ConvertAll(new[] { 16, 17, 18, 19, 20, 21 }, AchievementData.GetAchievementQUANTITY));
		AchievementData.SetAchievementCompleteProgress(17, 300);
		AchievementData.SetAchievementCompleteProgress(18, 99);
		Assert.Equal(100, AchievementData.GetAchievementCompleteProgress(17));
		// Progress is capped, so 300 reads back as 100; 16 has no progress and 18 stops at 99, so
		// 17 is the only claimable KILLS entry, and BOOSTS has none.
		Assert.Equal(17, AchievementData.AnyAchievementToTakeNum(AchievementsEnum.KILLS));
		Assert.False(AchievementData.AnyAchievementToTake(AchievementsEnum.BOOSTS));
		AchievementData.AchievementTakeReward(17);
		Assert.False(AchievementData.AnyAchievementToTake());
	}

	// BossMissionAIData: row = mission; the eight chances make 100; jumps read 8, 7, 6 for 1, 2, 3.
	[Fact]
	public void BossAiChancesMakeAHundredEveryMission()
	{
		// The sum is compared with 100f exactly, with no tolerance, so each mission's eight values
		// must add to 100 in float arithmetic.
		for (int m = 1; m <= 90; m++)
			Assert.Equal(100f, BossMissionAIData.GetAINormalMoveChance(m) + BossMissionAIData.GetAIWalkChance(m) + BossMissionAIData.GetAIWalkZChance(m)
				+ BossMissionAIData.GetAISpecialMoveChance(m) + BossMissionAIData.GetAIThrowChance(m) + BossMissionAIData.GetAIJump1Chance(m)
				+ BossMissionAIData.GetAIJump2Chance(m) + BossMissionAIData.GetAIJump3Chance(m));
		// The row number is the mission number itself; these lines tie each jump getter and the
		// z-walk getter to its own column rather than a neighbour's.
		Assert.Equal(Number("BOSS_AI", 30, "JUMP1"), BossMissionAIData.GetAIJump1Chance(30));
		Assert.Equal(Number("BOSS_AI", 30, "JUMP3"), BossMissionAIData.GetAIJump3Chance(30));
		Assert.Equal(Number("BOSS_AI", 30, "WALKZ"), BossMissionAIData.GetAIWalkZChance(30));
	}

	// MissionData: every 5th mission a boss, other odd ones kill, even ones survive; 30 each of Easy, Normal, Hard.
	[Theory]
	[InlineData(1, GameModeEnum.KillMode, GameDifficultyEnum.Easy, "Level_01_Tunnel")]
	[InlineData(12, GameModeEnum.SurviveMode, GameDifficultyEnum.Easy, "Level_02_Village")]
	[InlineData(45, GameModeEnum.KillBoss, GameDifficultyEnum.Normal, "Level_02_Village")]
	[InlineData(61, GameModeEnum.KillMode, GameDifficultyEnum.Hard, "Level_01_Tunnel")]
	[InlineData(90, GameModeEnum.KillBoss, GameDifficultyEnum.Hard, "Level_03_Forest")]
	public void MissionToRunSetsModeDifficultyAndScene(int mission, GameModeEnum mode, GameDifficultyEnum difficulty, string scene)
	{
		// Setting MissionToRun fixes the mode and difficulty: 45 is a multiple of 5, so a boss,
		// and falls in the middle thirty, so Normal; 61 is odd and not a multiple of 5, so a kill
		// mission on Hard; 12 is even, so survive.
		MissionData.MissionToRun = mission;
		Assert.Equal(mode, MissionData.GameModeToRun);
		Assert.Equal(difficulty, MissionData.GameDifficultyToRun);
		Assert.Equal(scene, MissionData.GetMissionScene());
		// A difficulty whose integer value is n scales the table by 1 + 0.5 n, so a value of 2
		// doubles every condition and reward.
		float factor = 1 + 0.5f * (int)difficulty;
		// Only the kill count is cut to a whole number after scaling: 15 kills times 1.5 is 22.5
		// and is expected as 22; the other three stay floats.
		Assert.Equal((int)(Number("MISSIONS", mission, "KILLS") * factor), MissionData.GetConditionToPassKillMode(difficulty, mission));
		Assert.Equal(Number("MISSIONS", mission, "SURVIVE") * factor, MissionData.GetConditionToPassSurvive(difficulty, mission));
		Assert.Equal(Number("MISSIONS", mission, "SILVER") * factor, MissionData.GetNormalCoinsReward(difficulty, mission));
		Assert.Equal(Number("MISSIONS", mission, "GOLD") * factor, MissionData.GetGoldCoinsReward(difficulty, mission));
	}

	[Fact]
	public void MissionsPastNinetyPlayARandomTableMission()
	{
		// 95 is past the table, so a mission from 1 to 90 is drawn; the seed of 7 set by the base
		// keeps the draw the same each run, and lookups for 95 then answer as the drawn mission
		// does.
		MissionData.MissionToRun = 95;
		int m = MissionData.MissionToRunRandom;
		Assert.InRange(m, 1, 90);
		Assert.Equal(MissionData.GetMissionMode(m), MissionData.GameModeToRun);
		Assert.Equal(MissionData.GetNormalCoinsReward(GameDifficultyEnum.Easy, m), MissionData.GetNormalCoinsReward(GameDifficultyEnum.Easy, 95));
		Assert.Equal(BossMissionsData.GetBossHP(m), BossMissionsData.GetBossHP(95));
	}

	// The loader's new zombie is among the mission's enemies, and every id is one of the 45 kinds.
	[Fact]
	public void EveryMissionSpawnsItsNewZombie()
	{
		for (int m = 1; m <= 90; m++)
		{
			int[] ids = MissionData.GetMissionEnemys(m);
			int zombie = MissionData.GetZombieIDinLoader(m);
			// A zombie id of 0 means no new zombie; any other id must be among the mission's
			// enemies, and boss missions never show one.
			Assert.True(zombie == 0 || Array.IndexOf(ids, zombie) >= 0, "mission " + m);
			Assert.True(zombie == 0 || MissionData.GetMissionMode(m) != GameModeEnum.KillBoss);
			Assert.All(ids, id => Assert.InRange(id, 1, 45));
			Assert.True(MissionData.GetMissionWaveSize(m) > 0);
		}
	}

	// BossMissionsData: row n is boss mission 5 n.
	[Theory]
	[InlineData(5, 1)]
	[InlineData(10, 2)]
	[InlineData(90, 18)]
	public void BossRowsFollowTheBossMissions(int mission, int row)
	{
		// MISSION is compared as text, so the cell must hold 5, not 5.0; rows count up by one
		// while missions go up by five.
		Assert.Equal(mission.ToString(), Cell("BOSS_MISSIONS", row, "MISSION"));
		Assert.Equal(Number("BOSS_MISSIONS", row, "BOSSHP"), BossMissionsData.GetBossHP(mission));
		Assert.Equal(Number("BOSS_MISSIONS", row, "BOSSDMG"), BossMissionsData.GetBossDMG(mission));
		Assert.Equal(Number("BOSS_MISSIONS", row, "HPBONUS"), BossMissionsData.GetMissionHPBonus(mission));
		Assert.Equal((int)Number("BOSS_MISSIONS", row, "SHARENORMAL"), BossMissionsData.GetMissionShareNormal(mission));
	}

	// GunData: the level-up popups (MenuController.LevelCheckIt) open the gun whose lock is that level.
	[Theory]
	[InlineData(2, 2)]
	[InlineData(13, 13)]
	[InlineData(14, 15)]
	[InlineData(15, 18)]
	public void GunLocksMatchTheLevelUpPopups(int gun, int level)
	{
		// Locks follow the gun number only up to 13; guns 14 and 15 lock at 15 and 18.
		Assert.Equal(level, GunData.GetGunLevelLock(gun));
	}

	[Fact]
	public void GunStateStartsWithThePistolAndFourMagazines()
	{
		Assert.True(GunData.GunIsBought(1));
		Assert.False(GunData.GunIsBought(2));
		Assert.Equal(1, GunData.GetPrimaryWeapon());
		Assert.Equal(0, GunData.GetSecondaryWeapon());
		// Gun 7 holds four magazines of GetGunCS rounds before it is bought, and BuyCS adds
		// exactly one more.
		Assert.Equal(4 * GunData.GetGunCS(7), GunData.GetGunAmmo(7));
		GunData.BuyCS(7);
		Assert.Equal(5 * GunData.GetGunCS(7), GunData.GetGunAmmo(7));
		Assert.False(GunData.SecondaryGunIsUnlocked());
		Global.Lvl = 2;
		Assert.True(GunData.SecondaryGunIsUnlocked());
	}

	[Theory]
	[InlineData(1)]
	[InlineData(15)]
	public void GunUpgradesAddTheirStepAndPricesStopAtFive(int gun)
	{
		// Each upgrade level adds one step: level 2 is DMG + 2 DMGUP and level 3 is FRATE + 3
		// FRATEUP, compared to 3 decimal places since the steps are floats.
		Assert.Equal(Number("GUNS", gun, "DMG") + 2 * Number("GUNS", gun, "DMGUP"), GunData.GetGunDMG(gun, 2), 3);
		Assert.Equal(Number("GUNS", gun, "FRATE") + 3 * Number("GUNS", gun, "FRATEUP"), GunData.GetGunFireRate(gun, 3), 3);
		// Level 6 costs what level 5 does, so prices stop growing after five upgrades; COST0,
		// level 0, is the unlock price J03 pays.
		Assert.Equal(GunData.GetGunCost(gun, 5), GunData.GetGunCost(gun, 6));
		Assert.Equal((int)Number("GUNS", gun, "COST0"), GunData.GetGunCost(gun, 0));
		Assert.Equal((int)Number("GUNS", gun, "AMMOCOST"), GunData.GetGunAmmmoCost(gun));
		Assert.Equal((int)Number("GUNS", gun, "GOLDUNLOCK"), GunData.GetGunGoldUnlock(gun));
	}

	// MercenaryData: the locks are the levels at which MenuController shows the mercenary badge.
	[Theory]
	[InlineData(1, 5, MercenaryEnumSkill.EXTRA_CASH)]
	[InlineData(2, 7, MercenaryEnumSkill.REDUCE_DAMAGE)]
	[InlineData(5, 15, MercenaryEnumSkill.EXTRA_CASH)]
	public void MercenaryLocksAndSkills(int id, int level, MercenaryEnumSkill skill)
	{
		Assert.Equal(level, MercenaryData.GetMercenaryLevelLock(id));
		Assert.Equal(skill, MercenaryData.GetSkill(id));
		// Each column is cut to an int before scaling, so GetSurvive at level 2 must equal HP + 2
		// HPUP in whole numbers; it is checked against the HP columns.
		Assert.Equal((int)Number("MERCENARIES", id, "HP") + 2 * (int)Number("MERCENARIES", id, "HPUP"), MercenaryData.GetSurvive(id, 2));
		Assert.Equal((int)Number("MERCENARIES", id, "FRATE") + 5 * (int)Number("MERCENARIES", id, "FRATEUP"), MercenaryData.GetFRate(id, 5));
		Assert.Equal((int)Number("MERCENARIES", id, "PROFIENCY"), MercenaryData.GetProfiency(id, 0));
		Assert.Equal((int)Number("MERCENARIES", id, "COST3"), MercenaryData.GetMercenaryCost(id, 3));
		Assert.Equal(MercenaryData.GetMercenaryCost(id, 5), MercenaryData.GetMercenaryCost(id, 6));
	}
}
