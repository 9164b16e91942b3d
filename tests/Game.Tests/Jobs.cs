// One test a job of ../shared/jobs.md, played through the host's scenes and taps.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test drives the game as a player would, loading scenes, tapping objects by name and waiting
/// simulated seconds; Tap fails when no active object has the name, while Host.Tap only returns
/// false, which J12 uses to prove a button is gone.
/// </summary>
public class Jobs : Game
{
	[Fact]
	public void J01_LaunchCreditsTheStartAndOpensTheTutorialMenu()
	{
		// With nothing saved, launch opens Intro_level1 with its loader; ten seconds later the
		// menu is up, the loader destroyed, the start coins credited and the tutorial on.
		Host.Start();
		Assert.Equal("Intro_level1", Application.loadedLevelName);
		Assert.Contains("Loader/Loading: Loading", Host.Show());
		Host.Wait(10);
		Assert.Equal("Menu3.0", Application.loadedLevelName);
		Assert.Null(Find<Loader>());
		Assert.Equal(4500m, Silver);
		Assert.Equal(10m, Gold);
		Assert.True(MenuController.IsTutorial);
	}

	[Fact]
	public void J02_PaneOpensClosesWithBackAndEscapeAtTheTopAsksToExit()
	{
		Menu();
		Tap("ShopButton");
		Assert.True(Active("BackButton"));
		Assert.False(Active("OptionsButton"));
		// Inside a pane, Escape goes back to the top menu instead of asking to exit; only at the
		// top does it open the exit popup.
		Assert.True(Host.Key("escape"));
		Host.Wait(1.2f);
		Assert.True(Active("OptionsButton"));
		Tap("GalleryButton");
		Tap("BackButton");
		Assert.False(Active("BackButton"));
		Host.Key("escape");
		Assert.Equal("Do you want to exit?", Find<PopupController>().Text.text);
		Tap("Yes");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void J03_UnlockUpgradeAndEquipAGun()
	{
		Menu(3);
		Tap("WeaponButton");
		Tap("Gun3");
		Assert.Equal(3, Find<WeaponController>().IDFocus);
		Tap("UnlockButton");
		Tap("Yes");
		// Cost level 0 is the unlock price and level 1 the first upgrade, so silver falls from
		// 4500 by each in turn, then by one magazine's price.
		int unlock = GunData.GetGunCost(3, 0), upgrade = GunData.GetGunCost(3, 1);
		Assert.Equal(4500m - unlock, Silver);
		Assert.True(GunData.GunIsBought(3));
		Tap("EquipSecondary");
		Assert.Equal(3, GunData.GetSecondaryWeapon());
		Tap("UpgradeButton");
		Tap("Yes");
		Assert.Equal(1, GunData.GetGunUpgradeLv(3));
		Assert.Equal(4500m - unlock - upgrade, Silver);
		Tap("AmmoButton");
		Assert.Equal(5 * GunData.GetGunCS(3), GunData.GetGunAmmo(3));
		Assert.Equal(4500m - unlock - upgrade - GunData.GetGunAmmmoCost(3), Silver);
	}

	[Fact]
	public void J04_UnlockUpgradeHireAndDismissAMercenary()
	{
		Menu(5);
		Tap("MercenaryButton");
		Tap("Mercenary1");
		Tap("ButtonUnlock");
		Tap("Yes");
		Assert.True(MercenaryData.MercenaryIsBought(1));
		Tap("ButtonHire");
		Assert.Equal(1, MercenaryData.MercenaryHired());
		Tap("ButtonUpgrade");
		Tap("Yes");
		Assert.Equal(1, MercenaryData.GetMercenaryUpgradeLv(1));
		// Unlock is cost level 0 and the first upgrade cost level 1; hiring charges nothing.
		Assert.Equal(4500m - MercenaryData.GetMercenaryCost(1, 0) - MercenaryData.GetMercenaryCost(1, 1), Silver);
		Tap("ButtonFree");
		Assert.Equal(0, MercenaryData.MercenaryHired());
	}

	[Fact]
	public void J05_MissionPopupArmoryAndLoadingScreenLeadToTheMission()
	{
		Global.MissionDone = 2;
		Global.SetBoostAmount(BoostEnum.POWER_UP, 2);
		Menu();
		Tap("PlayButton");
		// Two missions done, so the popup offers mission 3, an odd non-boss mission and so a kill
		// mission.
		Assert.Equal("MISSION 3", Find<MissionPopup>().Title.text);
		Assert.Equal(GameModeEnum.KillMode, MissionData.GameModeToRun);
		Tap("Go");
		Tap("BombsButton");
		Host.Tap("BoostPOWER_UP");
		Tap("BoostPOWER_UP");
		Assert.Equal(BoostEnum.POWER_UP, BoostData.GetBoostEquiped(0));
		Tap("StartMission", 0.5f);
		Assert.Equal("Level_01_Tunnel", Application.loadedLevelName);
		LoadingGame loader = Find<LoadingGame>();
		Assert.Equal("NEW ZOMBIE", loader.Title.text);
		// The loader shows the mission's new zombie; index 2 is the one expected for mission 3.
		Assert.True(loader.Zombies[2].activeSelf);
		Host.Wait(3);
		Tap("Button");
		Assert.Null(Find<LoadingGame>());
		Assert.False(GameController.isPause);
		Tap("SkipIntroButton");
		Assert.True(Find<PlayerController>().POWER_UP);
		// Starting the mission with the boost equipped spends one of the two held.
		Assert.Equal(1, Global.GetBoostAmount(BoostEnum.POWER_UP));
	}

	[Fact]
	public void J06_KillModeIsWonAndPaysTheReward()
	{
		GameController gc = Play(0);
		Fight(8);
		// Eight rounds of fire and grenades must reach at least ten kills, and every kill is added
		// to the lifetime total.
		Assert.True(gc.EnemyKilled >= 10);
		Assert.Equal(1, Global.MissionDone);
		Assert.Equal(gc.EnemyKilled, Global.ZombieKilledTotal);
		// The mission pay is at least twice the table's Easy reward for mission 1, and silver must
		// also hold the Soldier price for each kill.
		Assert.True(FacebookUnity.RewardNormal >= 2 * MissionData.GetNormalCoinsReward(GameDifficultyEnum.Easy, 1));
		Assert.True(Silver >= 4500 + FacebookUnity.RewardNormal + gc.EnemyKilled * EnemysData.GetEnemySilverForKill(EnemysNormalType.Soldier, EnemyColorEnum.Normal));
		Tap("NavToMenu", 2);
		Assert.Equal("Menu3.0", Application.loadedLevelName);
	}

	[Fact]
	public void J07_PauseMedkitAmmoAndExitDuringAMission()
	{
		GameController gc = Play(0);
		PlayerController p = gc.playercontroller;
		Tap("PauseButton");
		Assert.Equal(0f, Time.timeScale);
		Tap("ResumeButton");
		Assert.Equal(1f, Time.timeScale);
		p.HP = 40;
		Host.Tap("Medkit");
		// A medkit heals from 40 to 100 and leaves 4 in stock.
		Assert.Equal(100f, p.HP);
		Assert.Equal(4, Global.Medkit);
		int total = p.PrimaryGun.AmmoTotal;
		decimal silver = Silver;
		Host.Tap("BuyAmmo");
		// Buying ammo mid-mission adds one magazine to the primary gun, the pistol, and charges
		// gun 1's ammo price.
		Assert.Equal(total + p.PrimaryGun.CS, p.PrimaryGun.AmmoTotal);
		Assert.Equal(silver - GunData.GetGunAmmmoCost(1), Silver);
		Tap("PauseButton");
		Tap("ExitButton", 2);
		// Leaving from the pause menu counts as a loss and raises MissionDDone to 1.
		Assert.Equal(LastGame.LOST, Global.LastGameStatus);
		Assert.Equal(1, Global.MissionDDone);
	}

	[Fact]
	public void J08_ShopSellsABoostAndTheBankAnswersUnpaid()
	{
		Menu();
		Tap("ShopButton");
		Tap("BoostIco");
		Tap("BoostPOWER_UP");
		Tap("Yes");
		Assert.Equal(1, Global.GetBoostAmount(BoostEnum.POWER_UP));
		// The boost costs 1000 silver: 4500 becomes 3500.
		Assert.Equal(3500m, Silver);
		Tap("BankIco");
		Tap("BankItem(Clone)");
		// Tapping a bank item does not complete a purchase here, so silver and the first-purchase
		// bonus stay unchanged.
		Assert.Equal(3500m, Silver);
		Assert.False(Global.FirstPurchaseBonusRewarded);
		Tap("WatchVideo");
		Assert.StartsWith("Video is not available", Find<PopupController>().Text.text);
		Tap("Yes");
		Assert.Equal(10m, Gold);
		Tap("ItemIco");
		Tap("Buy1Grenade");
		Tap("Yes");
		// The grenade costs 4 gold: the bar shows 10 - 4 = 6.
		Assert.Equal("6", Find<UpperBarcontroller>().GoldCoins.text);
	}

	[Fact]
	public void J09_DailyTaskRewardIsPaidOnce()
	{
		Global.ZombieKilledToday = 120;
		Menu();
		Tap("DailyTaskButton");
		DailyTaskContoller d = Find<DailyTaskContoller>();
		// 120 kills today showing 40% puts that task's goal at 300.
		Assert.Equal("40%", d.dailyTask2.Progress.text);
		Tap("DailyTask1Button");
		// Task 1 pays 1000 silver; its button then hides and its check mark shows, so it cannot
		// pay twice.
		Assert.Equal(5500m, Silver);
		Assert.False(d.dailyTask1.Button.activeSelf);
		Assert.True(d.dailyTask1.Check.activeSelf);
	}

	[Fact]
	public void J10_DailyRewardIsShownThenAppliedByTheNextMission()
	{
		// With the tutorial marked done, launch ends on the menu's daily reward, Day1, shown as
		// Silver x2.
		PlayerPrefs.SetInt("TutorialDone", 1);
		Host.Start();
		Host.Wait(10);
		Assert.Equal("Silver x2", Find<DailyRewardController>().Bonus.text);
		GameController gc = Mission(1);
		Assert.Equal(DailyRewardEnum.Day1, gc.dailyReward);
		Assert.Equal("Silver x2", gc.guicontroller.BonusText.text);
		// Once the mission has applied it, the day's reward cannot be taken again.
		Assert.False(DailyRewardController.CanGetDailyReward());
	}

	[Fact]
	public void J11_LevelUpPopupPaysOncePerLevel()
	{
		Global.Exp = 50;
		Menu(2);
		// Menu(2) sets LvlShowPopup to 2, which shows nothing; setting it back to 1 and reloading
		// raises the popup for level 2, which pays 500 silver, 2 gold and 3 POWER_UP boosts.
		Global.LvlShowPopup = 1;
		Application.LoadLevel("Menu3.0");
		Host.Wait(0.5f);
		Assert.True(Active("LevelUP"));
		Assert.Equal(4500m + 500, Silver);
		Assert.Equal(10m + 2, Gold);
		Assert.Equal(3, Global.GetBoostAmount(BoostEnum.POWER_UP));
		Tap("ChcekIt", 2);
		// Check it opens the weapon screen on gun 2, the gun that locks at level 2.
		Assert.Equal(2, Find<WeaponController>().IDFocus);
		Application.LoadLevel("Menu3.0");
		Host.Wait(0.5f);
		// A second load neither shows the popup nor pays again.
		Assert.False(Active("LevelUP"));
		Assert.Equal(4500m + 500, Silver);
		Assert.Equal(3, Global.GetBoostAmount(BoostEnum.POWER_UP));
	}

	[Fact]
	public void J12_FinishedAchievementPaysItsReward()
	{
		// 60 kills meet the goals of 1 and 50 (ids 16 and 17) but not 200, so the kills tab offers
		// two rewards, paid in id order.
		Global.ZombieKilledTotal = 60;
		Menu(2);
		Tap("WeaponButton");
		Tap("Gun2");
		Tap("UnlockButton");
		Tap("Yes");
		decimal silver = Silver;
		Tap("BackButton");
		Tap("ProfilButton");
		Tap("AchievementsIco");
		Tap("KillsButton");
		Tap("RewardButton");
		Assert.True(AchievementData.AchievementRewardTaken(16));
		Assert.Equal(silver + AchievementData.GetAchievementREWARD(16), Silver);
		Tap("RewardButton");
		Assert.True(AchievementData.AchievementRewardTaken(17));
		silver += AchievementData.GetAchievementREWARD(16) + AchievementData.GetAchievementREWARD(17);
		// Weapons tab: the first run's pistol (id 1), then the bought revolver (id 2), each paid once.
		Tap("WeaponsButton");
		Tap("RewardButton");
		Tap("RewardButton");
		Assert.True(AchievementData.AchievementRewardTaken(2));
		// After the two weapon rewards no reward button is left.
		Assert.False(Host.Tap("RewardButton"));
		Assert.Equal(silver + AchievementData.GetAchievementREWARD(1) + AchievementData.GetAchievementREWARD(2), Silver);
	}

	[Fact]
	public void J13_GalleryFocusesTheTappedArtwork()
	{
		Menu();
		Tap("GalleryButton");
		GallerySwipe g = Find<GallerySwipe>();
		foreach (GalleryItem item in UnityEngine.Object.FindObjectsOfType<GalleryItem>())
			item.name = "Art" + item.id;
		Tap("Art2");
		Assert.Equal(2, g.GalleryFocus);
		Assert.Same(g.Texture[2], Find<GalleryController>().SpritePlaceHolder.sprite);
	}

	[Fact]
	public void J14_SensitivityDragAndSoundSettings()
	{
		Menu();
		Tap("OptionsButton");
		SensitivityButton s = Find<SensitivityButton>();
		Host.Touch("SensitivityButton");
		// The pointer is moved 1000 pixels right of the button within one frame; the setting reads
		// 19 and the label shows 20, one more than the stored value.
		Input.SetPointer(Camera.main.WorldToScreenPoint(s.transform.position) + new Vector3(1000, 0, 0), true);
		Engine.Step(Host.Frame);
		Host.Release();
		Assert.Equal(19, Global.Sensitivity);
		Assert.Equal("20", s.SensitivityText.text);
		AudioSource music = GameObject.Find("Music").GetComponent<AudioSource>();
		AudioSource effect = Array.Find(UnityEngine.Object.FindObjectsOfType<SoundAudioSource>(), a => !a.Music).GetComponent<AudioSource>();
		Assert.Equal(1f, music.volume);
		// Music starts at full volume and effects at half; each toggle mutes only its own source.
		Assert.Equal(0.5f, effect.volume);
		Tap("MusicButton");
		Assert.False(Global.MusicVolume);
		Assert.Equal(0f, music.volume);
		Assert.Equal(0.5f, effect.volume);
		Tap("SoundButton");
		Assert.False(Global.SoundVolume);
		Assert.Equal(0f, effect.volume);
	}

	[Fact]
	public void J15_EachDrumSpinsOnceADay()
	{
		Menu();
		Tap("SlotButton");
		Tap("Drum1");
		decimal once = Silver;
		// The first spin pays silver; a second spin of the same drum that day pays nothing.
		Assert.True(once > 4500);
		Tap("Drum1");
		Assert.Equal(once, Silver);
		Tap("Drum2");
		Tap("Drum3");
		Assert.False(SlotButton.ShowNewIco);
	}

	[Fact]
	public void J16_SharePopupShowsTheShareRewardAndPostingPaysNothing()
	{
		GameController gc = Mission(1);
		// Setting the kills to the target wins the mission; three seconds later the results show.
		gc.EnemyKilled = gc.EnemyToKill;
		Host.Wait(3);
		decimal silver = Silver;
		Assert.True(Active("NavToMenu"));
		Tap("ShareButton");
		Assert.True(Active("SharePopup"));
		Assert.Equal(MissionData.GetMissionShareNormal(1).ToString(), Find<SharePopup>().SilverAmount.text);
		Tap("FacebookButton", 2);
		// The Facebook button alone pays nothing in this run.
		Assert.Equal(silver, Silver);
		// Closed and opened again, the popup still pays a post that completes (as the plug-in would).
		Tap("CloseSharePopup");
		Tap("ShareButton");
		SharePopup.OnShareComplete();
		Assert.Equal(silver + MissionData.GetMissionShareNormal(1), Silver);
	}
}
