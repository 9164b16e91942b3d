// The rules a mission rests on: rewards, damage, and what the HUD refuses.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Most tests start a mission through the inherited Mission helper and drive it with Host touches,
/// taps, keys and waits. They then check what the mission stored in Global, PlayerPrefs, Silver and
/// Gold. Expected amounts come from the same data tables the game reads, so the tests check rules,
/// not fixed prices.
/// </summary>
public class MissionRules : Game
{
	/// <summary>Kills the mission's quota at the given HP and waits for the results.</summary>
	static void Win(GameController gc, float hp)
	{
		// HP is set before the quota is met so that the end of the mission sees this HP when it
		// grades the win.
		gc.playercontroller.HP = hp;
		// Meeting the quota by assignment ends the mission without firing a shot.
		gc.EnemyKilled = gc.EnemyToKill;
		// The 2.5 s wait lets the results screen come up; CanExitToMenu confirms that it has.
		Host.Wait(2.5f);
		Assert.True(GameplayMissionStatus.CanExitToMenu);
	}

	static float Base
	{
		// Mission 1's easy silver reward, the amount that the grade and daily factors multiply.
		get { return MissionData.GetNormalCoinsReward(GameDifficultyEnum.Easy, 1); }
	}

	// GameController.EndGame: C x1 up to 50 HP, B x1.25 up to 75, S x1.75 at 100, A x1.5 between; truncated.
	[Theory]
	[InlineData(40f, "C", 1f)]
	[InlineData(75f, "B", 1.25f)]
	[InlineData(99f, "A", 1.5f)]
	[InlineData(100f, "S", 1.75f)]
	public void GradeMultipliesTheWinReward(float hp, string grade, float factor)
	{
		// The expected value is truncated after multiplying. For example, a base of 101 at grade B
		// gives (int)126.25 = 126.
		int silver = (int)(Base * factor);
		// Claiming today's reward first leaves the mission no daily bonus (checked on the next
		// lines), so only the grade factor applies.
		DailyRewardController.GetReward();
		GameController gc = Mission(1);
		Assert.Equal(DailyRewardEnum.Nope, gc.dailyReward);
		Win(gc, hp);
		Assert.Equal(silver, FacebookUnity.RewardNormal);
		// Silver equals the reward alone, because a mission here starts with no silver.
		Assert.Equal((decimal)silver, Silver);
		// The grade is stored under its own key, e.g. "MissionSDone" for a win at 100 HP.
		Assert.Equal(1, PlayerPrefs.GetInt("Mission" + grade + "Done"));
		Assert.Equal(LastGame.WIN, Global.LastGameStatus);
	}

	// The daily bonus stacks on the grade (S x1.75) and on the mission's experience.
	[Theory]
	[InlineData(DailyRewardEnum.Day1, 2, 1)]
	[InlineData(DailyRewardEnum.Day2, 1, 2)]
	[InlineData(DailyRewardEnum.Day3, 3, 1)]
	[InlineData(DailyRewardEnum.Day4, 1, 3)]
	[InlineData(DailyRewardEnum.Day5, 4, 4)]
	public void DailyBonusMultipliesSilverOrExperience(DailyRewardEnum day, int silverTimes, int expTimes)
	{
		// Day5, for example, expects (int)(Base * 1.75 * 4) silver and 10 * 4 = 40 experience.
		// Truncation comes after the whole product.
		int silver = (int)(Base * 1.75f * silverTimes), exp = 10 * expTimes;
		GameController gc = Mission(1);
		// Setting the day after Mission(1) replaces whatever bonus the mission picked for itself.
		gc.dailyReward = day;
		// A mission experience of 10 makes the expected total simply 10 times the day's factor.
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
		// HP 0 loses the mission; no quota is met.
		gc.playercontroller.HP = 0;
		Host.Wait(1);
		// No revive is offered here, where the gold is 0; the revive test below starts with 6 gold
		// and gets one.
		Assert.False(gc.Revive.activeSelf);
		Assert.Equal(0m, Silver);
		Assert.Equal(0m, Gold);
		// 10 experience times Day5's factor 4: the experience bonus holds on a loss too.
		Assert.Equal(40, Global.Exp);
		Assert.Equal(LastGame.LOST, Global.LastGameStatus);
		// A loss is counted as a D result and does not raise MissionDone.
		Assert.Equal(1, Global.MissionDDone);
		Assert.Equal(0, Global.MissionDone);
	}

	[Fact]
	public void DailyBonusIsClaimedByTheFirstMissionOfTheDayOnly()
	{
		// The first mission of the day takes Day1 and so claims it.
		Assert.Equal(DailyRewardEnum.Day1, Mission(1).dailyReward);
		// After Engine.Reset the claim made by the first mission is still in force, so the next
		// mission of the same day gets Nope.
		Engine.Reset();
		Assert.Equal(DailyRewardEnum.Nope, Mission(1).dailyReward);
	}

	[Fact]
	public void ReviveCostsFiveGoldAndClearsTheMap()
	{
		// 6 gold pays one 5-gold revive and leaves 1.
		SetGold(6);
		GameController gc = Mission(1);
		// Three seconds in, enemies are on the map, so clearing them can be seen in EnemyKilled.
		Host.Wait(3);
		gc.playercontroller.HP = 0;
		Host.Wait(0.1f);
		Assert.True(gc.Revive.activeSelf);
		// Time is stopped while the revive offer is open.
		Assert.Equal(0f, Time.timeScale);
		Tap("ReviveOk");
		Assert.Equal(1m, Gold);
		Assert.Equal(100f, gc.playercontroller.HP);
		// The enemies cleared by the revive count as kills.
		Assert.True(gc.EnemyKilled > 0);
		// A revive continues the mission rather than ending it.
		Assert.False(GameplayMissionStatus.CanExitToMenu);
	}

	// PlayerController.Hit: armour takes the whole hit while any is left, then HP.
	[Fact]
	public void ArmourSoaksWholeHitsBeforeHp()
	{
		PlayerController p = Mission(1).playercontroller;
		// Armour of 5 is less than the 20-point hit, yet it takes all of it: armour drops to 0 and
		// HP stays 100.
		p.ARMOR = 5;
		p.Hit(20);
		Assert.Equal(0f, p.ARMOR);
		Assert.Equal(100f, p.HP);
		p.Hit(20);
		Assert.Equal(80f, p.HP);
		// 80.5 is more than the 80 HP left; HP stops at 0.
		p.Hit(80.5f);
		Assert.Equal(0f, p.HP);
	}

	[Fact]
	public void TutorialHpNeverFallsBelowTen()
	{
		GameController gc = Mission(1);
		// The flag is set after the mission starts, so it is on for the hit; 500 damage stops at
		// 10 HP.
		MenuController.IsTutorial = true;
		gc.playercontroller.Hit(500);
		Assert.Equal(10f, gc.playercontroller.HP);
	}

	// The Medic (REDUCE_DAMAGE) keeps its skill power in percent of each hit.
	[Theory]
	[InlineData(0)]
	[InlineData(5)]
	public void HiredMedicReducesDamage(int upgrade)
	{
		// For example, a skill power of 25 gives 100 - 20 * 25 / 100 = 95 HP after a 20-point hit.
		float hp = 100 - 20 * MercenaryData.GetSkillPower(2, upgrade) / 100f;
		// Both ends are excluded so that a Medic that does nothing, or absorbs everything, fails
		// the test.
		Assert.True(hp > 0 && hp < 100);
		// Hiring and upgrading happen before Mission(1), so the player is built with the Medic.
		MercenaryData.MercenaryHire(2);
		MercenaryData.SetMercenaryUpgradeLv(2, upgrade);
		PlayerController p = Mission(1).playercontroller;
		p.Hit(20);
		Assert.Equal(hp, p.HP);
	}

	/// <summary>The first enemy of the mission, once it stands on the map.</summary>
	static EnemyController Enemy()
	{
		// 1.5 s gives the first enemy time to appear on the map.
		Host.Wait(1.5f);
		EnemyController e = Find<EnemyController>();
		Assert.NotNull(e);
		return e;
	}

	// EnemyController.EnemysStatsInit: a soldier's cash, x2 with DOUBLE_CASH, + the Sergeant's skill power in %.
	[Theory]
	[InlineData(0, 0, false)]
	[InlineData(1, 0, false)]
	[InlineData(1, 5, false)]
	[InlineData(1, 0, true)]
	public void KillCashFollowsBoostAndSergeant(int hired, int upgrade, bool doubleCash)
	{
		// For example, a soldier worth 10 gives 20 with DOUBLE_CASH. With the Sergeant at a skill
		// power of 50 it gives 20 + (int)(20 * 50 / 100f) = 30: the bonus is taken on the doubled
		// amount and truncated.
		int cash = EnemysData.GetEnemySilverForKill(EnemysNormalType.Soldier, EnemyColorEnum.Normal) * (doubleCash ? 2 : 1);
		if (hired == 1)
			cash += (int)(cash * MercenaryData.GetSkillPower(1, upgrade) / 100f);
		MercenaryData.MercenaryHire(hired);
		MercenaryData.SetMercenaryUpgradeLv(1, upgrade);
		GameController gc = Mission(1);
		// The flag is set after the enemy may already exist; calling EnemysStatsInit again makes
		// the enemy read it.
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
		// At ARMOR 50 a 20-point body hit does 10 (100 to 90). The 20-point headshot does its full
		// 20 (90 to 70). A piercing body hit does its full 20 (70 to 50).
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

	/// <summary>An enemy standing 8 units before the plain crosshair, its head on the line of sight.</summary>
	static EnemyController Standing(GameController gc)
	{
		// Switching off auto-aim leaves the plain crosshair, whose ray decides head or body.
		Tap("SwitchAutoAim", 0.1f);
		EnemyController e = Enemy();
		// A stopped enemy with 1000 HP stays in place and survives several shots.
		e.AI = EnemyAI.Stop;
		e.ARMOR = 50;
		e.HP = e.MAXHP = 1000;
		Transform cam = gc.playercontroller.PlayerCamera.transform;
		// The enemy is placed on the ground, 8 units from the camera along -z and level with it on
		// x.
		e.transform.position = new Vector3(cam.position.x, 0, cam.position.z - 8);
		return e;
	}

	static void Shoot()
	{
		// Touching and releasing at once fires a single round, as the ammo check in
		// CrosshairShotsOnHeadAndBody shows.
		Host.Touch("Shoot");
		Host.Release();
	}

	// GunController: the crosshair's ray on the head is a headshot (x2, armour ignored), on the body a hit less armour.
	[Fact]
	public void CrosshairShotsOnHeadAndBody()
	{
		GameController gc = Mission(1);
		EnemyController e = Standing(gc);
		float hp = e.HP, dmg = GunData.GetGunDMG(1, 0);
		Shoot();
		Assert.Equal(1, gc.Headshots);
		// A headshot deals twice the gun's damage and ignores armour.
		Assert.Equal(hp - 2 * dmg, e.HP, 3);
		Assert.Equal(GunData.GetGunCS(1) - 1, gc.playercontroller.PrimaryGun.Ammo);
		// Pitching the camera 8 degrees about x moves the ray from the head onto the body. The 1 s
		// wait lets the gun fire again.
		gc.playercontroller.PlayerCamera.transform.Rotate(8, 0, 0);
		Host.Wait(1);
		Shoot();
		Assert.Equal(1, gc.Headshots);
		// A body hit through ARMOR 50 deals half the damage, so the total loss is 2 + 0.5 = 2.5
		// times the damage, with no new headshot.
		Assert.Equal(hp - 2.5f * dmg, e.HP, 3);
	}

	// Boosts equipped in the armory: infinite bullets keep the clip full, power-up deals x1.5, each mission uses one power-up.
	[Fact]
	public void EquippedBoostsChangeTheShots()
	{
		BoostData.SetBoostEquiped(BoostEnum.INFINITE_BULLETS, 0);
		BoostData.SetBoostEquiped(BoostEnum.POWER_UP, 1);
		// An amount of -1 is how the bought infinite boost is stored.
		Global.SetBoostAmount(BoostEnum.INFINITE_BULLETS, -1);
		Global.SetBoostAmount(BoostEnum.POWER_UP, 1);
		GameController gc = Mission(1);
		Assert.True(gc.guicontroller.InfiniAmmo.activeSelf);
		// Starting the mission spends the single POWER_UP; the infinite boost stays at -1.
		Assert.Equal(0, Global.GetBoostAmount(BoostEnum.POWER_UP));
		Assert.Equal(-1, Global.GetBoostAmount(BoostEnum.INFINITE_BULLETS));
		EnemyController e = Standing(gc);
		float hp = e.HP;
		Shoot();
		// Headshot x2 times power-up x1.5 gives three times the gun's damage.
		Assert.Equal(hp - 3 * GunData.GetGunDMG(1, 0), e.HP, 3);
		// With infinite bullets the shot leaves the clip full.
		Assert.Equal(GunData.GetGunCS(1), gc.playercontroller.PrimaryGun.Ammo);
	}

	[Fact]
	public void HeadshotKillPaysItsExperienceAtOnce()
	{
		GameController gc = Mission(1);
		EnemyController e = Enemy();
		// 1000 is enough damage to kill; the 0.1 s wait lets the kill be counted.
		e.HeadShot(e.transform.position, 1000);
		Host.Wait(0.1f);
		Assert.Equal(1, gc.EnemyKilled);
		// Experience and silver start at 0, so the totals equal this one enemy's EXP and
		// CashForKill.
		Assert.Equal(e.EXP, Global.Exp);
		Assert.Equal((decimal)e.CashForKill, Silver);
	}

	[Fact]
	public void EnemyStatsComeFromItsRowWithTheMissionBonus()
	{
		GameController gc = Mission(3);
		EnemyController e = Enemy();
		// The type and colour are changed, then EnemysStatsInit reloads the stats from that table
		// row.
		e.enemysNormalType = EnemysNormalType.Officer;
		e.EnemyColor = EnemyColorEnum.Red;
		e.EnemysStatsInit();
		Assert.Equal(EnemysData.GetEnemyARMOR(EnemysNormalType.Officer, EnemyColorEnum.Red), e.ARMOR);
		Assert.Equal(EnemysData.GetEnemyEXP(EnemysNormalType.Officer, EnemyColorEnum.Red), e.EXP);
		// Mission 3's bonus is added to HP and damage only; armour and experience come straight
		// from the row.
		Assert.Equal(EnemysData.GetEnemyHP(EnemysNormalType.Officer, EnemyColorEnum.Red) + MissionData.GetMissionHPBonus(3), e.MAXHP);
		Assert.Equal(EnemysData.GetEnemyDMG(EnemysNormalType.Officer, EnemyColorEnum.Red) + MissionData.GetMissionDMGBonus(3), e.DMG, 3);
		// Nonzero and different values make sure each stat is read from its own column.
		Assert.True(e.ARMOR > 0 && e.ARMOR != e.EXP);
	}

	// No grenades or medkits left: the item shop opens and stops time; gold buys more.
	[Theory]
	[InlineData("Grenade", "Buy1Grenade")]
	[InlineData("Medkit", "Buy1Medkit")]
	public void EmptyItemOpensTheItemShop(string item, string buy)
	{
		// Both counts are 0, so either item button finds nothing to use.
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
		// Buying a medkit adds it to the stock without using it, so HP stays at 50.
		Assert.Equal(50f, gc.playercontroller.HP);
	}

	[Fact]
	public void ItemShopRefusesWithoutGold()
	{
		// No SetGold here: the mission starts with no gold, and the buy is refused with a popup.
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
		// With no silver, BuyAmmo opens the silver panel instead of adding rounds.
		int total = gc.playercontroller.PrimaryGun.AmmoTotal;
		Host.Tap("BuyAmmo");
		Assert.True(gc.buySilverHUDcontroller.gameObject.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(total, gc.playercontroller.PrimaryGun.AmmoTotal);
		// 1 % 3 + 1 = 2 selects "Purchase2". Tapping it leaves Silver at 0.
		Tap("Purchase" + (1 % 3 + 1));
		Assert.Equal(0m, Silver);
	}

	// A full gun fires no more and shows the skip button, whose touch cools it for silver.
	[Theory]
	[InlineData(0, false)]
	[InlineData(1000, true)]
	public void OverheatedGunIsCooledForSilver(int silver, bool cooled)
	{
		SetSilver(silver);
		// Heat is set to the gun's maximum before the mission, so the gun starts full.
		GunData.SetGunOVERHEATED(1, GunData.GetGunOVERHEAT(1, 0));
		GameController gc = Mission(1);
		GunController gun = gc.playercontroller.PrimaryGun;
		Host.Touch("Shoot");
		Host.Wait(1);
		Host.Release();
		// After a second of holding Shoot the clip is still full: no round was fired.
		Assert.Equal(gun.CS, gun.Ammo);
		Assert.True(gc.guicontroller.OverHeat.activeSelf);
		Host.Tap("SkipOverheat");
		Assert.Equal(cooled, gun.OVERHEATED == 0);
		// With 1000 silver the cooling price is paid; with 0 silver neither heat nor silver
		// changes.
		Assert.Equal(cooled ? silver - (int)GunData.GetGunOVERHEATCost(1, 0) : silver, (int)Silver);
	}

	[Fact]
	public void EscapePausesResumesAndClosesTheItemShopFirst()
	{
		Global.Grenade = 0;
		GameController gc = Mission(1);
		// The first escape pauses and stops time; the second resumes.
		Host.Key("escape");
		Assert.True(gc.guicontroller.PauseButton.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Host.Key("escape");
		Assert.False(gc.guicontroller.PauseButton.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		PlayerPrefs.SetInt("GrenadeHint", 1);
		Host.Tap("Grenade");
		// With the item shop open, escape closes the shop and does not pause.
		Host.Key("escape");
		Assert.False(gc.guicontroller.InGameShop.activeSelf);
		Assert.False(gc.guicontroller.PauseButton.activeSelf);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void SupplyPlaneDropsABoxThatPaysWhenShot()
	{
		GameController gc = Mission(1);
		// A very high HP keeps the player alive through the 28 s wait.
		gc.playercontroller.HP = 100000;
		// Dropped from y 20 at about 21 s, it lands on the ground (top at y 0) near 26 s and stays 5 s.
		Host.Wait(28);
		Crate box = Find<ParachuteController>().GetComponent<Crate>();
		// Zero velocity and a height of 0 show the box resting on the ground.
		Assert.Equal(Vector3.zero, box.GetComponent<Rigidbody>().velocity);
		Assert.Equal(0, box.transform.position.y, 3);
		Assert.Equal(ItemEnum.GRANADE, box.itemEnum);
		box.Shot(1);
		// Grenades start at 5 in a mission, so the shot box adds its Reward to 5.
		Assert.Equal(5 + box.Reward, Global.Grenade);
	}

	// WaveManagerv2: a wave of the mission's wave size, drawn from its enemy ids; the next one after the last dies.
	// Every enemy, the zig-zagging Infantry too, walks up to the player in its table's time and attacks.
	[Fact]
	public void WavesOfTheMissionsEnemiesComeOneAfterTheOther()
	{
		GameController gc = Mission(3);
		gc.playercontroller.HP = 100000;
		// The wait of wave size plus 3 seconds is long enough for the whole first wave to be on
		// the map.
		int size = MissionData.GetMissionWaveSize(3);
		Host.Wait(size + 3);
		Assert.Equal(1, gc.wavemanager.Wave);
		Assert.Equal(size, gc.wavemanager.EnemyOnMap);
		foreach (EnemyController e in UnityEngine.Object.FindObjectsOfType<EnemyController>())
			Assert.Contains((int)e.enemysNormalType * 5 + (int)e.EnemyColor + 1, MissionData.GetMissionEnemys(3));
		// 30 units at the table's 18 to 28.5 s: none is there 14 s in, as at a 10 s walk.
		Host.Wait(8);
		Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<EnemyController>(), e => e.AI == EnemyAI.Atack);
		// By this point, 43 s plus the wave size in, every enemy has reached the player and is
		// attacking.
		Host.Wait(24);
		foreach (EnemyController e in UnityEngine.Object.FindObjectsOfType<EnemyController>())
			Assert.Equal(EnemyAI.Atack, e.AI);
		// The free grenade kills the whole wave; the map empties while the wave number stays at 1.
		gc.playercontroller.FreeGrenade();
		Host.Wait(3.5f);
		Assert.Equal(0, gc.wavemanager.EnemyOnMap);
		Assert.Equal(1, gc.wavemanager.Wave);
		// The second wave begins only after WaveDelay.
		Host.Wait(gc.wavemanager.WaveDelay);
		Assert.Equal(2, gc.wavemanager.Wave);
	}

	// An enemy already dying (shot dead here) is not killed and paid for again.
	[Fact]
	public void AGrenadeKillsEveryEnemyOnTheMap()
	{
		GameController gc = Mission(1);
		PlayerPrefs.SetInt("GrenadeHint", 1);
		Host.Wait(3);
		int on = gc.wavemanager.EnemyOnMap;
		// More than one enemy is needed so that the grenade is seen killing several.
		Assert.True(on > 1);
		// This enemy is shot dead first; it must be counted once, not again by the grenade.
		Find<EnemyController>().Hit(1000);
		Host.Tap("Grenade");
		Host.Wait(1);
		// The kill count equals the enemies on the map, the shot one included once.
		Assert.Equal(on, gc.EnemyKilled);
		// Throwing uses one of the 5 starting grenades.
		Assert.Equal(4, Global.Grenade);
		Host.Wait(3);
		Assert.Equal(0, gc.wavemanager.EnemyOnMap);
	}

	// Barrel: a shot barrel kills the enemies within its range, and no others.
	[Fact]
	public void AShotBarrelKillsTheEnemiesInItsRange()
	{
		GameController gc = Mission(1);
		Host.Wait(3);
		Barrel barrel = Find<Barrel>();
		// Placed 1 unit inside the barrel's range along x, this enemy is the only one killed.
		Find<EnemyController>().transform.position = barrel.transform.position + new Vector3(barrel.Range - 1, 0, 0);
		barrel.Shot(1);
		Host.Wait(1);
		Assert.Equal(1, gc.EnemyKilled);
	}

	[Fact]
	public void WeatherFollowsTheMissionChances()
	{
		// The setup callback gives the mission Rain and Snow objects; mission 1's chances leave
		// both inactive.
		GameController gc = Mission(1, g => { g.Rain = new GameObject("Rain"); g.Snow = new GameObject("Snow"); });
		Assert.False(gc.Rain.activeSelf);
		Assert.False(gc.Snow.activeSelf);
	}

	[Fact]
	public void EndOfMissionSavesAmmoHeatAndArmour()
	{
		// 60 armour minus a 20-point hit leaves the 40 that is saved.
		Global.Armor = 60;
		GameController gc = Mission(1);
		gc.playercontroller.Hit(20);
		int rounds = GunData.GetGunAmmo(1);
		Host.Touch("Shoot");
		Host.Wait(2);
		Host.Release();
		// Each round fired adds one to the heat, so the heat gives the number of shots.
		int shots = (int)gc.playercontroller.PrimaryGun.OVERHEATED;
		Assert.True(shots > 0);
		Tap("PauseButton");
		Tap("ExitButton", 2);
		// Leaving through pause saves the rounds left and the heat reached.
		Assert.Equal(rounds - shots, GunData.GetGunAmmo(1));
		Assert.Equal(shots, GunData.GetGunOVERHEATED(1));
		Assert.Equal(40, Global.Armor);
	}

	[Fact]
	public void SurviveModeIsWonWhenTheTimeRunsOut()
	{
		// Claiming today's reward first removes the daily bonus from the expected silver.
		DailyRewardController.GetReward();
		GameController gc = Mission(2);
		Assert.Equal(GameModeEnum.SurviveMode, gc.gamemode);
		Assert.Equal(MissionData.GetConditionToPassSurvive(GameDifficultyEnum.Easy, 2), gc.TimeToSurvive, 0);
		// With 1 s left to survive, the 3 s wait ends the mission in a win.
		gc.TimeToSurvive = 1;
		Host.Wait(3);
		Assert.Equal(LastGame.WIN, Global.LastGameStatus);
		// HP was never touched, so the win is graded S: the reward times 1.75, truncated.
		Assert.Equal((int)(MissionData.GetNormalCoinsReward(GameDifficultyEnum.Easy, 2) * 1.75f), (int)Silver);
	}

	// GameController.inGame is static: the next mission scene must not judge its mission before loading it.
	[Fact]
	public void ASecondMissionInTheSameLaunchRunsToItsOwnResult()
	{
		// The first mission is run out, and the player returns to the menu to start another.
		GameController gc = Play(1);
		gc.TimeToSurvive = 0;
		Host.Wait(10);
		Tap("NavToMenu", 2);
		Tap("PlayButton");
		Tap("Go");
		Tap("StartMission", 3);
		Tap("Button");
		Tap("SkipIntroButton", 3);
		// MissionDone is 2 while the second mission runs. It becomes 3 only after Fight, so the
		// first mission's leftover static state did not end the second one.
		Assert.Equal(2, Global.MissionDone);
		gc = Find<GameController>();
		Fight(10);
		Assert.Equal(3, Global.MissionDone);
		Assert.True(gc.EnemyKilled >= gc.EnemyToKill && gc.EnemyToKill > 0);
		// The results screen shows the second mission's own kill count.
		Assert.Equal(gc.EnemyKilled.ToString(), gc.gameplayMissionStatus.Kills.text);
	}

	// BossController: hurt only while red; its death ends the mission and counts in BossKilled.
	// A mission-5 player kills it with the pistol fired while it is red, grenades on the zombies
	// and medkits when low.
	[Fact]
	public void BossIsHurtOnlyWhileRedAndItsDeathWins()
	{
		DailyRewardController.GetReward();
		PlayerPrefs.SetInt("GrenadeHint", 1);
		GameController gc = Mission(5);
		BossController boss = gc.BossToKill;
		PlayerController p = gc.playercontroller;
		// The boss starts with the HP from its table; a hit while it is not red leaves that HP
		// unchanged.
		Assert.Equal(BossMissionsData.GetBossHP(5), boss.HP);
		boss.Hit(100);
		Assert.Equal(BossMissionsData.GetBossHP(5), boss.HP);
		// At most 200 half-second steps (100 s). In each step a medkit is used below 40 HP;
		// otherwise a grenade is used while the boss is not red and more than one enemy is on the
		// map. Shoot is held only while the boss is red.
		for (int i = 0; i < 200 && boss.HP > 0; i++)
		{
			if (p.HP < 40 && Global.Medkit > 0)
				Host.Tap("Medkit");
			else if (!boss.Red && gc.wavemanager.EnemyOnMap > 1 && Global.Grenade > 0)
				Host.Tap("Grenade");
			if (boss.Red)
				Host.Touch("Shoot");
			Host.Wait(0.5f);
			Host.Release();
		}
		// The wait lets the win be recorded.
		Host.Wait(2.5f);
		Assert.Equal(1, Global.BossKilled);
		Assert.Equal(LastGame.WIN, Global.LastGameStatus);
		// Gold starts at 0 and no daily bonus applies, so Gold equals the mission's gold reward.
		Assert.Equal((decimal)MissionData.GetGoldCoinsReward(GameDifficultyEnum.Easy, 5), Gold);
	}

	[Fact]
	public void HiredMercenaryFightsAndIsHealedWithAMedkit()
	{
		MercenaryData.MercenaryHire(5);
		GameController gc = Mission(1);
		MercenaryAIController m = gc.MercenaryHired;
		// The hired mercenary's maximum HP is its survive value at upgrade 0.
		Assert.Equal(MercenaryData.GetSurvive(5, 0), m.HPMAX);
		// Within 8 s the mercenary has killed something, although the player never shoots.
		Host.Wait(8);
		Assert.True(gc.EnemyKilled > 0);
		m.Hit(50);
		// Healing refills HP, uses one of the 5 starting medkits and hides the heal button.
		Tap("MercenaryHealButton");
		Assert.Equal(m.HPMAX, m.HP);
		Assert.Equal(4, Global.Medkit);
		Assert.False(gc.HealMercenaryButton.activeSelf);
		// A hit one point above the maximum takes HP to 0. The button stays hidden, and the dying
		// clip plays.
		m.Hit(m.HPMAX + 1);
		Assert.Equal(0f, m.HP);
		Assert.False(gc.HealMercenaryButton.activeSelf);
		Assert.True(gc.MercenaryDying.isPlaying);
	}

	// ThrowObject: a thrown object hurts the player where it lands, unless it is shot on the way.
	[Fact]
	public void ThrownObjectsHurtUnlessShotDown()
	{
		GameController gc = Mission(1);
		// The thrown-object prefab is taken from the first boss and spawned twice, 10 units ahead
		// of the player and 1 unit up.
		GameObject prefab = gc.Bosses[0].GetComponent<BossController>().ThrowObject;
		Vector3 from = gc.playercontroller.transform.position + new Vector3(0, 1, 10);
		ThrowObject hit = ((GameObject)UnityEngine.Object.Instantiate(prefab, from, Quaternion.identity)).GetComponent<ThrowObject>();
		hit.DMG = 10;
		ThrowObject shot = ((GameObject)UnityEngine.Object.Instantiate(prefab, from, Quaternion.identity)).GetComponent<ThrowObject>();
		shot.DMG = 10;
		Host.Wait(0.1f);
		// Only one of the two is shot, 0.1 s into its flight.
		shot.Shot(1);
		Host.Wait(hit.FlightTime + 0.2f);
		// Only the unshot object lands, for 10 damage; after landing, neither object remains.
		Assert.Equal(90f, gc.playercontroller.HP);
		Assert.Null(Find<ThrowObject>());
	}

	[Fact]
	public void AShotCrateCreditsItsRewardOnce()
	{
		GameController gc = Mission(1);
		Crate crate = Find<Crate>();
		Assert.True(crate.Reward > 0);
		decimal silver = Silver, gold = Gold;
		int grenades = Global.Grenade, medkits = Global.Medkit;
		crate.Shot(10);
		Host.Wait(0.1f);
		Assert.Null(Find<Crate>());
		// Gains in silver, gold, grenades and medkits are added up; the total equals Reward, so
		// the crate paid exactly once.
		int gained = (int)(Silver - silver + Gold - gold) + Global.Grenade - grenades + Global.Medkit - medkits;
		Assert.Equal(crate.Reward, gained);
	}

	[Fact]
	public void TutorialMissionEndsTheTutorial()
	{
		// Host.Start launches the game from scratch; tutorial mode is expected on.
		Host.Start();
		Host.Wait(10);
		Assert.True(MenuController.IsTutorial);
		Tap("PlayButton");
		Tap("Go");
		Tap("StartMission", 4);
		// Starting a mission in tutorial mode loads the tutorial scene.
		Assert.Equal(Scenes.Tutorial, Application.loadedLevelName);
		Tap("Button");
		Host.Wait(16);
		// 16 s in, the tutorial has stopped time to wait for the grenade.
		Assert.Equal(0f, Time.timeScale);
		Host.Tap("Grenade");
		Host.Wait(2);
		// The grenade moves the tutorial to page 19. Pause and resume move it to 22 and let time
		// run again.
		Assert.Equal(19, MenuController.TutorialPage);
		Tap("PauseButton");
		Tap("ResumeButton");
		Assert.Equal(22, MenuController.TutorialPage);
		Assert.Equal(1f, Time.timeScale);
		GameController gc = Find<GameController>();
		// Meeting the quota, then waiting 20 s, records TutorialDone; back in the menu the
		// tutorial is off and one mission is done.
		gc.EnemyKilled = gc.EnemyToKill;
		Host.Wait(20);
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialDone"));
		Tap("NavToMenu", 2);
		Assert.False(MenuController.IsTutorial);
		Assert.Equal(1, Global.MissionDone);
	}

	[Fact]
	public void ChangeGunTakesTheSecondaryAndReloadFillsTheClip()
	{
		// Level 2 with gun 2 bought and set as secondary lets ChangeGun switch to it.
		Global.Lvl = 2;
		GunData.GunBuy(2);
		GunData.SetSecondaryWeapon(2);
		PlayerController p = Mission(1).playercontroller;
		Tap("ChangeGun");
		Assert.Equal(WeaponEnum.Secondary, p.weaponenum);
		Assert.True(p.SecondaryGun.gameObject.activeSelf);
		Assert.False(p.PrimaryGun.gameObject.activeSelf);
		Host.Touch("Shoot");
		Host.Wait(1);
		Host.Release();
		int left = p.SecondaryGun.Ammo, total = p.SecondaryGun.AmmoTotal;
		Assert.True(left < p.SecondaryGun.CS);
		Host.Tap("Reload");
		// The reload takes the gun's reload time; 0.2 s is added as a margin.
		Host.Wait(GunData.GetGunReloadTime(2) + 0.2f);
		Assert.Equal(p.SecondaryGun.CS, p.SecondaryGun.Ammo);
		// The reserve pays for the rounds moved into the clip. For example, a clip of 12 with 7
		// left and 60 in reserve ends with 55 in reserve.
		Assert.Equal(total - (p.SecondaryGun.CS - left), p.SecondaryGun.AmmoTotal);
	}

	[Fact]
	public void AutoAimSwitchesToThePlainCrosshair()
	{
		GameController gc = Mission(1);
		// After 3 s an enemy is on the map for auto-aim to pick as its target.
		Host.Wait(3);
		Assert.NotNull(AutoAimViewFinder.Target);
		Tap("SwitchAutoAim", 0.1f);
		Assert.False(gc.autoAimViewFinder.gameObject.activeSelf);
		Assert.True(gc.NormalViewFinder.activeSelf);
		// Switching hides the auto-aim finder and clears its static Target.
		Assert.Null(AutoAimViewFinder.Target);
	}
}
