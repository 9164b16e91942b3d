// The rules the menu's jobs rest on: prices, locks, once-a-day rewards.
using System;
using UnityEngine;
using Xunit;

public class MenuRules : Game
{
	static string Day(int daysAgo)
	{
		return DateTime.Now.Date.AddDays(-daysAgo).ToString();
	}

	static string PopupText()
	{
		PopupController p = Find<PopupController>();
		Assert.True(p.Popup.activeSelf);
		return p.Text.text;
	}

	static WeaponController Weapons(int level, int gun)
	{
		Menu(level);
		Tap("WeaponButton");
		WeaponController w = Find<WeaponController>();
		w.GoToWeapon(gun);
		Host.Wait(1.2f);
		return w;
	}

	// Too little silver or gold: the "not enough" popup, whose button opens the shop; nothing is paid.
	[Theory]
	[InlineData("UnlockButton", 3, 3, "silver")]
	[InlineData("UpgradeButton", 1, 1, "silver")]
	[InlineData("AmmoButton", 1, 1, "silver")]
	[InlineData("UnlockGoldButton", 1, 3, "gold")]
	public void WeaponPurchaseWithoutCoinsOffersTheShop(string button, int level, int gun, string coin)
	{
		WeaponController w = Weapons(level, gun);
		SetSilver(10);
		SetGold(0);
		Tap(button);
		Assert.Equal("You don't have enough " + coin + "!", PopupText());
		Tap("Yes", 2);
		Assert.Equal(10m, Silver);
		Assert.Equal(gun == 1, GunData.GunIsBought(gun));
		Assert.Equal(0, GunData.GetGunUpgradeLv(gun));
		Assert.Equal(4 * GunData.GetGunCS(gun), GunData.GetGunAmmo(gun));
		Assert.True(Find<ShopController>().BankMenu.activeSelf);
	}

	// Below a gun's level lock only gold unlocks it.
	[Theory]
	[InlineData(4, false)]
	[InlineData(5, true)]
	public void GunLevelLockLeavesOnlyTheGoldUnlock(int level, bool silverUnlock)
	{
		WeaponController w = Weapons(level, 5);
		Assert.Equal(silverUnlock, w.UnlockButton.activeSelf);
		Assert.Equal(!silverUnlock, w.UnlockGoldButton.activeSelf);
	}

	[Fact]
	public void GoldUnlockBuysALockedGunAndOffersTheSlots()
	{
		WeaponController w = Weapons(1, 3);
		SetGold(20);
		Tap("UnlockGoldButton");
		Assert.Equal(GunData.GetGunGoldUnlock(3).ToString(), Find<PopupController>().Cost.text);
		Tap("Yes");
		Assert.Equal(20m - GunData.GetGunGoldUnlock(3), Gold);
		Assert.True(GunData.GunIsBought(3));
		Assert.True(w.equipGunController.gameObject.activeSelf);
		Tap("EquipSecondary");
		Assert.Equal(0, GunData.GetSecondaryWeapon());
		Tap("EquipPrimary");
		Assert.Equal(3, GunData.GetPrimaryWeapon());
	}

	[Fact]
	public void EquippingTheOtherSlotsGunSwapsTheSlots()
	{
		GunData.GunBuy(2);
		GunData.SetSecondaryWeapon(2);
		WeaponController w = Weapons(2, 2);
		Assert.True(w.UnequipButton.activeSelf);
		w.EquipWeapon();
		Host.Wait(0.1f);
		Tap("EquipPrimary");
		Assert.Equal(2, GunData.GetPrimaryWeapon());
		Assert.Equal(1, GunData.GetSecondaryWeapon());
		Tap("UnequipButton");
		Assert.Equal(0, GunData.GetPrimaryWeapon());
	}

	[Fact]
	public void UpgradesStopAtTheGunsUpgradeCount()
	{
		GunData.SetGunUpgradeLv(1, GunData.GetGunUpgradeCount(1));
		WeaponController w = Weapons(1, 1);
		Assert.False(w.UpgradeButton.activeSelf);
		Assert.True(w.AmmoButton.activeSelf);
	}

	[Theory]
	[InlineData(10f, false)]
	[InlineData(30f, true)]
	public void CoolDownIsOfferedFromHalfTheHeat(float heat, bool offered)
	{
		GunData.SetGunOVERHEATED(1, heat * GunData.GetGunOVERHEAT(1, 0) / 60f);
		WeaponController w = Weapons(1, 1);
		Assert.Equal(offered, w.coolDownWeaponButton.gameObject.activeSelf);
		if (!offered)
			return;
		Tap("CoolDownWeaponButton");
		Tap("Yes");
		Assert.Equal(0f, GunData.GetGunOVERHEATED(1));
		Assert.Equal(4500m - (int)GunData.GetGunOVERHEATCost(1, 0), Silver);
	}

	// MercenaryController: locked below level 5; below a mercenary's own lock only gold unlocks it.
	[Theory]
	[InlineData(4, 2, false, false)]
	[InlineData(5, 2, false, true)]
	[InlineData(7, 2, true, false)]
	public void MercenaryLocks(int level, int mercenary, bool unlock, bool goldUnlock)
	{
		Menu(level);
		Tap("MercenaryButton");
		Tap("Mercenary" + mercenary);
		MercenaryController m = Find<MercenaryController>();
		Assert.Equal(level < 5, m.MercenaryLocked.activeSelf);
		Assert.Equal(unlock, m.ButtonUnlock.activeSelf);
		Assert.Equal(goldUnlock, m.ButtonGoldUnlock.activeSelf);
	}

	[Fact]
	public void MercenaryGoldUnlockNeedsTheGold()
	{
		Menu(5);
		Tap("MercenaryButton");
		Tap("Mercenary2");
		Tap("ButtonGoldUnlock");
		Assert.Equal("You don't have enough gold!", PopupText());
		Tap("No");
		SetGold(MercenaryData.GetMercenaryGoldUnlock(2) + 5);
		Tap("ButtonGoldUnlock");
		Tap("Yes");
		Assert.Equal(5m, Gold);
		Assert.True(MercenaryData.MercenaryIsBought(2));
	}

	[Fact]
	public void MercenaryUpgradesStopAtFive()
	{
		MercenaryData.MercenaryBuy(1);
		MercenaryData.SetMercenaryUpgradeLv(1, 5);
		Menu(5);
		Tap("MercenaryButton");
		Tap("Mercenary1");
		Assert.False(Find<MercenaryController>().ButtonUpgrade.activeSelf);
		Assert.True(Find<MercenaryController>().ButtonHire.activeSelf);
	}

	// MissionArmory: repair and upgrade from level 5, each at its price.
	[Theory]
	[InlineData(4, 4500)]
	[InlineData(5, 4500 - 600)]
	public void ArmourRepairFromLevelFive(int level, int silver)
	{
		Menu(level);
		Tap("PlayButton");
		Tap("Go");
		Host.Tap("ArmorRepair");
		Host.Tap("Yes");
		Assert.Equal((decimal)silver, Silver);
		Assert.Equal(level >= 5 ? 60 : 0, Global.Armor);
	}

	[Fact]
	public void ArmourUpgradeRaisesTheMaximumAndItsPrice()
	{
		Menu(5);
		Tap("PlayButton");
		Tap("Go");
		Tap("ArmorUpgrade");
		Tap("Yes");
		Tap("ArmorUpgrade");
		Tap("Yes");
		Assert.Equal(3, Global.ArmorLv);
		Assert.Equal(100, Global.ArmorMAX);
		Assert.Equal(4500m - 1000 - 2000, Silver);
	}

	// With the last gun unequipped the mission does not start: the armory asks for a weapon.
	[Fact]
	public void MissionNeedsAnEquippedGun()
	{
		Menu();
		Tap("WeaponButton");
		Tap("UnequipButton");
		Tap("BackButton");
		Tap("PlayButton");
		Tap("Go");
		Tap("StartMission");
		Assert.Equal("Menu3.0", Application.loadedLevelName);
		Assert.Equal("Equip a weapon first.", Find<PopupController>().Text.text);
	}

	// A boost goes into the first open slot only while it is in stock; slot i opens at level 5 i.
	[Theory]
	[InlineData(0, 1, BoostEnum.None)]
	[InlineData(1, 1, BoostEnum.POWER_UP)]
	[InlineData(1, 5, BoostEnum.POWER_UP)]
	public void BoostNeedsStockForASlot(int stock, int level, BoostEnum slot0)
	{
		Global.SetBoostAmount(BoostEnum.POWER_UP, stock);
		Menu(level);
		Tap("PlayButton");
		Tap("Go");
		Tap("BombsButton");
		Host.Tap("BoostPOWER_UP");
		Tap("BoostPOWER_UP");
		Assert.Equal(slot0, BoostData.GetBoostEquiped(0));
		Assert.Equal(level >= 5, BoostData.GetBoostSlotUnlocked(1));
		Assert.False(BoostData.GetBoostSlotUnlocked(2));
		Assert.Equal(level < 5, Find<MissionArmory>().SlotLocks[1].activeSelf);
	}

	[Fact]
	public void FirstPurchaseBonusIsPaidOnce()
	{
		Menu();
		Tap("ShopButton");
		Assert.True(Unibiller.CompletePurchaseForTest("GOLD75"));
		Assert.Equal(10m + 75 + 50, Gold);
		Assert.Equal(14500m, Silver);
		Assert.Equal(10, Global.Grenade);
		Assert.Equal(3, Global.GetBoostAmount(BoostEnum.DOUBLE_FATAL));
		Unibiller.CompletePurchaseForTest("NORMAL37500");
		Assert.Equal(14500m + 37500, Silver);
		Assert.Equal(135m, Gold);
		Assert.Equal(10, Global.Grenade);
	}

	[Fact]
	public void InfiniteBoostIsBoughtOnceForGold()
	{
		Menu();
		SetGold(120);
		Tap("ShopButton");
		Tap("BoostIco");
		Tap("BoostINFINITE_BULLETS");
		Tap("Yes");
		Assert.Equal(-1, Global.GetBoostAmount(BoostEnum.INFINITE_BULLETS));
		Tap("BoostINFINITE_BULLETS");
		Assert.False(Find<PopupController>().Popup.activeSelf);
		Assert.Equal(70m, Gold);
		Global.SetBoostAmount(BoostEnum.INFINITE_BULLETS, 0);
		Assert.Equal(-1, Global.GetBoostAmount(BoostEnum.INFINITE_BULLETS));
	}

	// DailyTaskContoller: the payout of each kill task matches its label in both branches.
	[Theory]
	[InlineData(0, 1, 1000)]
	[InlineData(0, 2, 2500)]
	[InlineData(1, 1, 2500)]
	[InlineData(1, 2, 5000)]
	public void DailyTaskPaysWhatItsRowShows(int finished, int task, int reward)
	{
		Global.ZombieKilledToday = 1000;
		PlayerPrefs.SetInt("DailyTask1DayFinish", finished);
		Menu();
		Tap("DailyTaskButton");
		DailyTaskContoller d = Find<DailyTaskContoller>();
		DailyTask row = task == 1 ? d.dailyTask1 : d.dailyTask2;
		Assert.Equal("x" + reward, row.Reward.text);
		Tap("DailyTask" + task + "Button");
		Assert.Equal(4500m + reward, Silver);
		Assert.False(row.Button.activeSelf);
		Assert.False(Host.Tap("DailyTask" + task + "Button"));
	}

	[Fact]
	public void DailyTaskRewardComesBackTheNextDay()
	{
		Global.ZombieKilledToday = 100;
		PlayerPrefs.SetString("Daily1", Day(1));
		Menu();
		Tap("DailyTaskButton");
		Tap("DailyTask1Button");
		Assert.Equal(5500m, Silver);
		Assert.Equal(Day(0), PlayerPrefs.GetString("Daily1"));
	}

	[Fact]
	public void TodaysKillsStartAgainOnANewDay()
	{
		Global.ZombieKilledToday = 150;
		PlayerPrefs.SetString("LastClean", Day(1));
		Assert.Equal(0, Global.ZombieKilledToday);
		Global.ZombieKilledToday += 5;
		Assert.Equal(5, Global.ZombieKilledToday);
	}

	[Fact]
	public void OfferWallTaskPaysOnlyWhenDone()
	{
		Menu();
		Tap("DailyTaskButton");
		DailyTaskContoller d = Find<DailyTaskContoller>();
		Assert.Equal("Go", d.dailyTask3.ButtonText.text);
		Tap("DailyTask3Button");
		Assert.StartsWith("To get your Gold rewards", PopupText());
		Tap("Yes");
		Assert.Equal(4500m, Silver);
		PlayerPrefs.SetInt("DoneTaskForDailyTask", 1);
		d.Init();
		Assert.Equal("Reward", d.dailyTask3.ButtonText.text);
		Tap("DailyTask3Button");
		Assert.Equal(9500m, Silver);
		Assert.Equal(0, PlayerPrefs.GetInt("DoneTaskForDailyTask"));
	}

	// DailyRewardController: Day1..Day5 on days in a row, then Day1 again; a missed day starts over.
	[Theory]
	[InlineData(-1, 3, 0)]
	[InlineData(1, 1, 2)]
	[InlineData(1, 4, 0)]
	[InlineData(2, 3, 0)]
	[InlineData(0, 3, 3)]
	public void DailyRewardStreak(int lastDaysAgo, int lastNo, int no)
	{
		if (lastDaysAgo >= 0)
			PlayerPrefs.SetString("DailyReward", Day(lastDaysAgo));
		PlayerPrefs.SetInt("DailyRewardNo", lastNo);
		Assert.Equal(lastDaysAgo != 0, DailyRewardController.CanGetDailyReward());
		Assert.Equal(no, DailyRewardController.GetRewardNo());
		DailyRewardController.GetReward();
		Assert.False(DailyRewardController.CanGetDailyReward());
		Assert.Equal(no, DailyRewardController.GetRewardNo());
	}

	[Fact]
	public void DailyRewardPaneWaitsForTomorrowOnceClaimed()
	{
		PlayerPrefs.SetInt("TutorialDone", 1);
		DailyRewardController.GetReward();
		Host.Start();
		Host.Wait(10);
		Assert.Equal("Menu3.0", Application.loadedLevelName);
		Assert.False(Active("BackButton"));
	}

	// MenuController: the slot badge stays while any drum is free today.
	[Theory]
	[InlineData(0, 0, 0, false)]
	[InlineData(1, 0, 0, true)]
	[InlineData(0, 1, 0, true)]
	[InlineData(0, 0, 1, true)]
	public void SlotBadgeFollowsTheDrums(int drum1, int drum2, int drum3, bool badge)
	{
		PlayerPrefs.SetString("Drum1", Day(drum1));
		PlayerPrefs.SetString("Drum2", Day(drum2));
		PlayerPrefs.SetString("Drum3", Day(drum3));
		Menu();
		Assert.Equal(badge, SlotButton.ShowNewIco);
	}

	[Fact]
	public void LevelUpPopupsComeOneLevelAVisit()
	{
		Global.Exp = 1100;
		Assert.Equal(4, Global.Lvl);
		PlayerPrefs.SetInt("TutorialDone", 1);
		Application.LoadLevel("Menu3.0");
		Host.Wait(0.5f);
		Assert.Equal(2, Global.LvlShowPopup);
		Application.LoadLevel("Menu3.0");
		Host.Wait(0.5f);
		Assert.Equal(3, Global.LvlShowPopup);
		Assert.Equal(4500m + 1000, Silver);
	}

	// The rating prompt of the second game stays under a level-up: the back key closes the
	// level-up, then the prompt, and only then would ask to exit.
	[Fact]
	public void SecondGameAsksForARating()
	{
		Global.LastGameStatus = LastGame.WIN;
		Menu();
		Assert.False(Find<PopupController>().AppRater.activeSelf);
		Global.LastGameStatus = LastGame.WIN;
		Global.Lvl = 2;
		Application.LoadLevel("Menu3.0");
		Host.Wait(0.5f);
		PopupController popups = Find<PopupController>();
		Assert.True(popups.AppRater.activeSelf && popups.levelUP.gameObject.activeSelf);
		Host.Key("escape");
		Host.Wait(0.2f);
		Assert.False(popups.levelUP.gameObject.activeSelf);
		Assert.True(popups.AppRater.activeSelf);
		Host.Key("escape");
		Host.Wait(0.2f);
		Assert.False(popups.AppRater.activeSelf);
		Assert.False(popups.Popup.activeSelf);
	}

	// After a loss, every second loss of the session suggests the gun two above the best equipped.
	[Theory]
	[InlineData(1, false)]
	[InlineData(2, true)]
	public void LossSuggestsAGun(int losses, bool suggested)
	{
		GunData.SetSecondaryWeapon(2);
		Global.LastGameStatus = LastGame.LOST;
		Global.LostGameCounterInSesion = losses;
		Menu(2);
		Assert.Equal(suggested, Find<PopupController>().SuggestionPopup.activeSelf);
		if (!suggested)
			return;
		Tap("SuggestionGo", 2);
		Assert.Equal(4, Find<WeaponController>().IDFocus);
	}

	[Fact]
	public void UnfinishedTutorialWipesProgressOnEveryMenuStart()
	{
		Global.Exp = 60;
		SetSilver(99);
		Menu();
		PlayerPrefs.SetInt("TutorialDone", 0);
		Application.LoadLevel("Menu3.0");
		Host.Wait(0.5f);
		Assert.True(MenuController.IsTutorial);
		Assert.Equal(1, Global.Lvl);
		Assert.Equal(4500m, Silver);
	}

	// The back key answers an open popup as its second button, before the pane behind it.
	[Fact]
	public void BackKeyCancelsThePopupFirst()
	{
		Weapons(3, 3);
		Tap("UnlockButton");
		Host.Key("escape");
		Host.Wait(0.5f);
		Assert.False(Find<PopupController>().Popup.activeSelf);
		Assert.True(Active("BackButton"));
		Assert.False(GunData.GunIsBought(3));
		Assert.Equal(4500m, Silver);
	}

	// MenuController.SwitchPane: a switch waits for the open pane's Show to end.
	[Fact]
	public void PaneSwitchesWaitForTheOpenPanesDelay()
	{
		Menu();
		Find<MenuController>().ShowShop();
		Host.Wait(0.2f);
		Find<MenuController>().ShowGalleryPane();
		Host.Wait(2);
		Assert.True(Find<ShopController>().RightBook.transform.position.x < 100);
		Assert.True(Find<GalleryController>().RightBook.transform.position.x > 500);
	}

	/// <summary>Moves the held finger up by that share of the screen, for one frame.</summary>
	static void Drag(float share)
	{
		Input.SetPointer(Input.mousePosition + new Vector3(0, Screen.height * share, 0), true);
		Engine.Step(Host.Frame);
	}

	// The swiping lists (GallerySwipe, BankItemsController, AchievementsSwipe): a finger put down stops
	// a list that snaps or flicks, and a flick that runs out snaps to a whole row one step a frame.
	[Theory]
	[InlineData("GalleryButton", "GalleryButton", "GalleryItem(Clone)", 160, 0.05f)]
	[InlineData("ShopButton", "BankIco", "BankItem(Clone)", 165, 0.08f)]
	[InlineData("ProfilButton", "AchievementsIco", "AchievementItem(Clone)", 125, 0.08f)]
	public void SwipedListStopsUnderTheFingerAndSnapsAStepAFrame(string pane, string tab, string row, float height, float step)
	{
		Menu();
		Tap(pane);
		Tap(tab);
		Transform first = GameObject.Find(row).transform;
		float top = first.localPosition.y, y;
		// A finger put down and held still holds the list (its rows are drawn a frame late).
		Action hold = () =>
		{
			Host.Touch(row);
			Engine.Step(Host.Frame);
			float at = first.localPosition.y;
			Host.Wait(0.3f);
			Assert.Equal(at, first.localPosition.y);
			Host.Release();
			Host.Wait(1);
		};
		// Released within 0.4 s of the touch, and after 0.2 s so that it is no tap.
		Action flick = () =>
		{
			Host.Touch(row);
			Host.Wait(0.25f);
			Drag(0.008f);
			Host.Release();
		};
		// Half a row dragged and let go slowly: the snap back is stopped by a finger.
		Host.Touch(row);
		Drag(0.1f);
		Host.Wait(0.5f);
		Host.Release();
		hold();
		flick();
		Host.Wait(0.1f);
		hold();
		// Let run out, a flick snaps to a whole row one step a frame; as the rows are drawn a frame
		// late, the first step shows with the second, and no frame moves them more than two steps.
		flick();
		y = first.localPosition.y;
		for (int i = 0; i < 60; i++, Engine.Step(Host.Frame))
		{
			Assert.True(Math.Abs(first.localPosition.y - y) <= 2 * height * step + 0.01f, "moved " + (first.localPosition.y - y));
			y = first.localPosition.y;
		}
		Assert.Equal(0, (top - y) % height, 2);
	}

	[Fact]
	public void BossMissionLoaderShowsTheBoss()
	{
		Global.MissionDone = 4;
		Menu();
		Tap("PlayButton");
		Assert.Equal("KILL THE BOSS", Find<MissionPopup>().Goal.text);
		Tap("Go");
		Tap("StartMission", 3);
		LoadingGame loader = Find<LoadingGame>();
		Assert.Equal("BOSS FIGHT", loader.Title.text);
		Assert.True(loader.Bosses[1].activeSelf);
		Tap("Button");
		Tap("SkipIntroButton", 0.2f);
		Assert.NotNull(Find<GameController>().BossToKill);
	}
}
