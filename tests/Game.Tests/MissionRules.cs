// The rules a mission rests on: rewards, damage, and what the HUD refuses.
using System;
using UnityEngine;
using Xunit;

public class MissionRules : Game
{
	/// <summary>Kills the mission's quota at the given HP and waits for the results.</summary>
	static void Win(GameController gc, float hp)
	{
		gc.playercontroller.HP = hp;
		gc.EnemyKilled = gc.EnemyToKill;
		Host.Wait(2.5f);
		Assert.True(GameplayMissionStatus.CanExitToMenu);
	}

	// GameController.EndGame: C x1 up to 50 HP, B x1.25 up to 75, S x1.75 at 100, A x1.5 between.
	[Theory]
	[InlineData(40f, "C", 110)]
	[InlineData(75f, "B", 137)]
	[InlineData(99f, "A", 165)]
	[InlineData(100f, "S", 192)]
	public void GradeMultipliesTheWinReward(float hp, string grade, int silver)
	{
		DailyRewardController.GetReward();
		GameController gc = Mission(1);
		Assert.Equal(DailyRewardEnum.Nope, gc.dailyReward);
		Win(gc, hp);
		Assert.Equal(silver, FacebookUnity.RewardNormal);
		Assert.Equal((decimal)silver, Silver);
		Assert.Equal(1, PlayerPrefs.GetInt("Mission" + grade + "Done"));
		Assert.Equal(LastGame.WIN, Global.LastGameStatus);
	}

	// The daily bonus stacks on the grade (S: 110 x 1.75 = 192.5) and on the mission's experience.
	[Theory]
	[InlineData(DailyRewardEnum.Day1, 385, 10)]
	[InlineData(DailyRewardEnum.Day2, 192, 20)]
	[InlineData(DailyRewardEnum.Day3, 577, 10)]
	[InlineData(DailyRewardEnum.Day4, 192, 30)]
	[InlineData(DailyRewardEnum.Day5, 770, 40)]
	public void DailyBonusMultipliesSilverOrExperience(DailyRewardEnum day, int silver, int exp)
	{
		GameController gc = Mission(1);
		gc.dailyReward = day;
		gc.Exp = 10;
		Win(gc, 100);
		Assert.Equal((decimal)silver, Silver);
		Assert.Equal(exp, Global.Exp);
	}

	[Fact]
	public void LossPaysNoSilverButStillMultipliesExperience()
	{
		GameController gc = Mission(5);
		gc.dailyReward = DailyRewardEnum.Day5;
		gc.Exp = 10;
		gc.playercontroller.HP = 0;
		Host.Wait(1);
		Assert.False(gc.Revive.activeSelf);
		Assert.Equal(0m, Silver);
		Assert.Equal(0m, Gold);
		Assert.Equal(40, Global.Exp);
		Assert.Equal(LastGame.LOST, Global.LastGameStatus);
		Assert.Equal(1, Global.MissionDDone);
		Assert.Equal(0, Global.MissionDone);
	}

	[Fact]
	public void DailyBonusIsClaimedByTheFirstMissionOfTheDayOnly()
	{
		Assert.Equal(DailyRewardEnum.Day1, Mission(1).dailyReward);
		Engine.Reset();
		Assert.Equal(DailyRewardEnum.Nope, Mission(1).dailyReward);
	}

	[Fact]
	public void ReviveCostsFiveGoldAndClearsTheMap()
	{
		SetGold(6);
		GameController gc = Mission(1);
		Host.Wait(3);
		gc.playercontroller.HP = 0;
		Host.Wait(0.1f);
		Assert.True(gc.Revive.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Tap("ReviveOk");
		Assert.Equal(1m, Gold);
		Assert.Equal(100f, gc.playercontroller.HP);
		Assert.True(gc.EnemyKilled > 0);
		Assert.False(GameplayMissionStatus.CanExitToMenu);
	}

	// PlayerController.Hit: armour takes the whole hit while any is left, then HP.
	[Fact]
	public void ArmourSoaksWholeHitsBeforeHp()
	{
		PlayerController p = Mission(1).playercontroller;
		p.ARMOR = 5;
		p.Hit(20);
		Assert.Equal(0f, p.ARMOR);
		Assert.Equal(100f, p.HP);
		p.Hit(20);
		Assert.Equal(80f, p.HP);
		p.Hit(80.5f);
		Assert.Equal(0f, p.HP);
	}

	[Fact]
	public void TutorialHpNeverFallsBelowTen()
	{
		GameController gc = Mission(1);
		MenuController.IsTutorial = true;
		gc.playercontroller.Hit(500);
		Assert.Equal(10f, gc.playercontroller.HP);
	}

	// The Medic (REDUCE_DAMAGE) keeps 85% of each hit, 5 points less an upgrade.
	[Theory]
	[InlineData(0, 83f)]
	[InlineData(5, 88f)]
	public void HiredMedicReducesDamage(int upgrade, float hp)
	{
		MercenaryData.MercenaryHire(2);
		MercenaryData.SetMercenaryUpgradeLv(2, upgrade);
		PlayerController p = Mission(1).playercontroller;
		p.Hit(20);
		Assert.Equal(hp, p.HP);
	}

	/// <summary>The first enemy of the mission, once it stands on the map.</summary>
	static EnemyController Enemy()
	{
		Host.Wait(1.5f);
		EnemyController e = Find<EnemyController>();
		Assert.NotNull(e);
		return e;
	}

	// EnemyController.EnemysStatsInit: a soldier pays 10, x2 with DOUBLE_CASH, + the Sergeant's 10% (+5 an upgrade).
	[Theory]
	[InlineData(0, 0, false, 10)]
	[InlineData(1, 0, false, 11)]
	[InlineData(1, 5, false, 13)]
	[InlineData(1, 0, true, 22)]
	public void KillCashFollowsBoostAndSergeant(int hired, int upgrade, bool doubleCash, int cash)
	{
		MercenaryData.MercenaryHire(hired);
		MercenaryData.SetMercenaryUpgradeLv(1, upgrade);
		GameController gc = Mission(1);
		gc.playercontroller.DOUBLE_CASH = doubleCash;
		EnemyController e = Enemy();
		e.EnemysStatsInit();
		Assert.Equal(cash, e.CashForKill);
	}

	// A body hit loses the enemy's ARMOR percent unless the bullets pierce armour; a headshot never does.
	[Fact]
	public void HeadshotsAndPiercingBulletsIgnoreEnemyArmour()
	{
		GameController gc = Mission(1);
		EnemyController e = Enemy();
		e.ARMOR = 50;
		e.HP = 100;
		e.Hit(e.transform.position, 20);
		Assert.Equal(90f, e.HP);
		e.HeadShot(e.transform.position, 20);
		Assert.Equal(70f, e.HP);
		gc.playercontroller.ARMOR_PIERCING_BULLET = true;
		e.Hit(e.transform.position, 20);
		Assert.Equal(50f, e.HP);
	}

	[Fact]
	public void HeadshotKillPaysItsExperienceAtOnce()
	{
		GameController gc = Mission(1);
		EnemyController e = Enemy();
		e.HeadShot(e.transform.position, 1000);
		Host.Wait(0.1f);
		Assert.Equal(1, gc.EnemyKilled);
		Assert.Equal(e.EXP, Global.Exp);
		Assert.Equal((decimal)e.CashForKill, Silver);
	}

	[Fact]
	public void EnemyStatsComeFromItsRowWithTheMissionBonus()
	{
		GameController gc = Mission(3);
		EnemyController e = Enemy();
		e.enemysNormalType = EnemysNormalType.Officer;
		e.EnemyColor = EnemyColorEnum.Red;
		e.EnemysStatsInit();
		Assert.Equal(10, e.ARMOR);
		Assert.Equal(20, e.EXP);
		Assert.Equal(EnemysData.GetEnemyHP(EnemysNormalType.Officer, EnemyColorEnum.Red) + 3, e.MAXHP);
		Assert.Equal(EnemysData.GetEnemyDMG(EnemysNormalType.Officer, EnemyColorEnum.Red) + 0.2f, e.DMG, 3);
	}

	// No grenades or medkits left: the item shop opens and stops time; gold buys more.
	[Theory]
	[InlineData("Grenade", "Buy1Grenade")]
	[InlineData("Medkit", "Buy1Medkit")]
	public void EmptyItemOpensTheItemShop(string item, string buy)
	{
		Global.Grenade = 0;
		Global.Medkit = 0;
		SetGold(10);
		GameController gc = Mission(1);
		PlayerPrefs.SetInt("GrenadeHint", 1);
		gc.playercontroller.HP = 50;
		Host.Tap(item);
		Assert.True(gc.guicontroller.InGameShop.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Tap(buy);
		Tap("Yes");
		Assert.Equal(1, item == "Grenade" ? Global.Grenade : Global.Medkit);
		Assert.True(Gold < 10);
		Assert.Equal(50f, gc.playercontroller.HP);
	}

	[Fact]
	public void ItemShopRefusesWithoutGold()
	{
		Global.Grenade = 0;
		GameController gc = Mission(1);
		PlayerPrefs.SetInt("GrenadeHint", 1);
		Host.Tap("Grenade");
		Tap("Buy10Grenade");
		Assert.True(Find<PopupController>().Popup.activeSelf);
		Assert.Equal(0, Global.Grenade);
	}

	[Fact]
	public void AmmoWithoutSilverOpensTheSilverPanel()
	{
		GameController gc = Mission(1);
		int total = gc.playercontroller.PrimaryGun.AmmoTotal;
		Host.Tap("BuyAmmo");
		Assert.True(gc.buySilverHUDcontroller.gameObject.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(total, gc.playercontroller.PrimaryGun.AmmoTotal);
	}

	[Theory]
	[InlineData(0, false)]
	[InlineData(1000, true)]
	public void SkipOverheatIsPaidInSilver(int silver, bool cooled)
	{
		SetSilver(silver);
		GameController gc = Mission(1);
		GunController gun = gc.playercontroller.PrimaryGun;
		gun.OVERHEATED = 1000;
		int cost = gc.SkipOverheat();
		Assert.Equal(cooled, gun.OVERHEATED == 0);
		Assert.Equal(cooled ? silver - cost : silver, (int)Silver);
	}

	[Fact]
	public void AGrenadeKillsEveryEnemyOnTheMap()
	{
		GameController gc = Mission(1);
		PlayerPrefs.SetInt("GrenadeHint", 1);
		Host.Wait(3);
		int on = gc.wavemanager.EnemyOnMap;
		Assert.True(on > 1);
		Host.Tap("Grenade");
		Host.Wait(1);
		Assert.Equal(on, gc.EnemyKilled);
		Assert.Equal(4, Global.Grenade);
	}
}
