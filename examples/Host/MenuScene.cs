// The host's part: the scene "Menu3.0" (Unity's scene file, built in code).
using System;
using UnityEngine;
using static Scenes;

/// <summary>
/// The menu: MenuController with its buttons and panes, the popups, the upper bar and the
/// tutorial pages. Each pane's books are built where Show puts them, then moved where Hide puts
/// them, so their buttons are on screen exactly while the pane is open.
/// </summary>
public static class MenuScene
{
	/// <summary>
	/// Shared with the pane builders below. Build sets it before calling any of them, and Weapons
	/// writes menu.weaponController through it, so it must be assigned before Weapons runs.
	/// </summary>
	static MenuController menu;

	/// <summary>
	/// Everything is made between Begin and End. The camera and MenuController come first, because
	/// the buttons and pane builders that follow pass menu as their target.
	/// </summary>
	public static void Build()
	{
		Begin();
		GameObject root = Root("Menu");
		GuiCamera(root, "MainCamera", 0, 0);
		menu = Add<MenuController>(root);
		UpperBarcontroller bar = Add<UpperBarcontroller>("UpperBar", root);
		// Each currency gets its own text under the upper bar, named by the enum's ToString
		// ("NormalCoins", "GoldCoins"). These are the same currency ids that Host.Show reads
		// balances by.
		bar.NormalCoins = Coins(bar, CurrencyEnum.NormalCoins);
		bar.GoldCoins = Coins(bar, CurrencyEnum.GoldCoins);
		Add<AdColonyManager>("AdColonyManager", root);
		Add<TapjoySample>("TapjoySample", root);
		Sound("Music", root, true);
		Popups(root);

		// The main screen's buttons.
		Btn("PlayButton", root, menu, "ShowMissionPopup");
		Btn("ShopButton", root, menu, "ShowShop");
		Btn("GalleryButton", root, menu, "ShowGalleryPane");
		// Of the main screen's entries, only OptionsButton and BackButton are kept on the
		// controller. The others are only built under root.
		menu.OptionsButton = Btn("OptionsButton", root, menu, "ShowOptionsPane");
		menu.BackButton = Tap<BackButton>("BackButton", root).gameObject;
		Tap<ProfilButton>("ProfilButton", root);
		Tap<ShowWeaponPaneButton>("WeaponButton", root);
		Tap<MercenaryButton>("MercenaryButton", root);
		Tap<ShowDailyTask>("DailyTaskButton", root);
		Tap<SlotButton>("SlotButton", root);

		// Each pane builder adds its controller under root and returns that controller's
		// GameObject, which goes into the MenuController field of the same name. Weapons also
		// stores the component itself in menu.weaponController.
		menu.MissionPopup = MissionPopupPane(root);
		menu.MissionArmory = Armory(root);
		menu.WeaponController = Weapons(root);
		menu.MercenaryController = Mercenaries(root);
		menu.ShopController = Shop(root);
		menu.ProfilController = Profile(root);
		menu.GalleryController = Gallery(root);
		menu.DailyTask = DailyTasks(root);
		menu.SlotController = Slots(root);
		menu.dailyRewardController = DailyReward(root);
		menu.OptionsController = Options(root);

		// Each level-up also gives 3 of a boost used up in missions (from POWER_UP on), in turn.
		menu.levels = Many(20, i => new Levels { boostEnum = BoostEnum.POWER_UP + i % 5, BoostSprite = new Sprite() });
		// The fourteen pages are named TutorialPage0 to TutorialPage13 and start hidden. The
		// mission scene's pages continue the numbering from TutorialPage14.
		menu.TutorialPages = Many(14, i => Hide(Obj("TutorialPage" + i, root)));
		End();
	}

	/// <summary>A balance text of the upper bar that keeps itself up to date after any purchase.</summary>
	static TextMesh Coins(UpperBarcontroller bar, CurrencyEnum currency)
	{
		// The text is named after the currency and sits under the bar. The WriteCurrency on the
		// same object is given both the currency and the text it writes.
		TextMesh t = Text(currency.ToString(), bar.gameObject);
		WriteCurrency w = Add<WriteCurrency>(t.gameObject);
		w.currency = currency;
		w.currencytext = t;
		return t;
	}

	/// <summary>A pane's book, built at its shown place and moved to its hidden place at the end.</summary>
	static GameObject Book(string name, GameObject pane, float x, float y, float hx, float hy)
	{
		GameObject go = Obj(name, pane);
		go.transform.position = new Vector3(x, y, 0);
		// The offset is the hidden place minus the shown one. For example, a LeftBook shown at x
		// -280 and hidden at -530 gets (-250, 0), and a Book shown at y 0 and hidden at -845 gets
		// (0, -845).
		return Slide(go, hx - x, hy - y);
	}

	/// <summary>
	/// Four popups start hidden, each with its own buttons. Button1 goes on the Yes and
	/// SuggestionGo choices, and Button2 on No, Later and SuggestionCancel.
	/// </summary>
	static void Popups(GameObject root)
	{
		PopupController p = Add<PopupController>("PopupController", root);
		Home(p, p.Popup = Hide(Obj("Popup", root)));
		Tap<Button1>("Yes", p.Popup);
		p.No = Tap<Button2>("No", p.Popup).gameObject;
		p.AppRater = Hide(Obj("AppRater", root));
		Tap<RateAppButton>("RateAppButton", p.AppRater);
		Tap<Button2>("Later", p.AppRater);
		// LevelUP's component sits on its own hidden object, and its two buttons are children of
		// that object.
		p.levelUP = Add<LevelUP>(Hide(Obj("LevelUP", root)));
		Btn("ChcekIt", p.levelUP.gameObject, p.levelUP, "ChcekIt");
		Btn("Close", p.levelUP.gameObject, p.levelUP, "Close");
		p.SuggestionPopup = Hide(Obj("SuggestionPopup", root));
		Tap<Button1>("SuggestionGo", p.SuggestionPopup);
		Tap<Button2>("SuggestionCancel", p.SuggestionPopup);
		// The prompt lies under the level-up and the suggestion it may be shown with, and the
		// confirm popup over all.
		Modal(p.AppRater, 1);
		Modal(p.levelUP.gameObject, 2);
		Modal(p.SuggestionPopup, 2);
		Modal(p.Popup, 3);
	}

	static GameObject MissionPopupPane(GameObject root)
	{
		MissionPopup mp = Add<MissionPopup>("MissionPopup", root);
		// The mission popup's book is hidden by dropping it 845 down. The daily task, slot and
		// daily reward books use the same drop.
		Home(mp, mp.Book = Book("Book", mp.gameObject, 0, 0, 0, -845));
		Btn("Go", mp.Book, mp, "Go");
		return mp.gameObject;
	}

	static GameObject Armory(GameObject root)
	{
		MissionArmory a = Add<MissionArmory>("MissionArmory", root);
		// Both books are built where they are shown: the left one at x -280 (hidden at -530) and
		// the right one at 0 (hidden at 800). Home gets only the right book.
		a.LeftBook = Book("LeftBook", a.gameObject, -280, 0, -530, 0);
		a.RightBook = Book("RightBook", a.gameObject, 0, 0, 800, 0);
		Home(a, a.RightBook);
		// This WeaponsController lives in the left book. It holds the two tab icons and the Armors
		// and Bombs groups built right after it.
		WeaponsController tabs = Add<WeaponsController>("WeaponsController", a.LeftBook);
		tabs.ArmorsIco = Tap<ArmorsButton>("ArmorsButton", a.LeftBook).gameObject;
		tabs.BombsIco = Tap<BombsButton>("BombsButton", a.LeftBook).gameObject;
		tabs.Armors = Obj("Armors", a.LeftBook);
		Tap<ArmorRepair>("ArmorRepair", tabs.Armors);
		Tap<ArmorUpgrade>("ArmorUpgrade", tabs.Armors);
		tabs.Bombs = Obj("Bombs", a.LeftBook);
		BoostEnum[] boosts = (BoostEnum[])Enum.GetValues(typeof(BoostEnum));
		// There is one boost button for each BoostEnum value except the first that Enum.GetValues
		// returns, which is the one with the smallest underlying value. That is why there are
		// Length - 1 buttons and the index is i + 1. Each button also carries an ArmoryBoost on
		// its object.
		a.Boosts = Many(boosts.Length - 1, i =>
		{
			BoostButton b = Tap<BoostButton>("Boost" + boosts[i + 1], tabs.Bombs);
			b.boostenum = boosts[i + 1];
			return Add<ArmoryBoost>(b.gameObject);
		});
		// Five slot sprites sit in a row at y 100, at x -200, -100, 0, 100 and 200 for i = 0 to 4.
		// Each lock is made a child of its slot, so SlotLocks[i] follows Slots[i].
		a.Slots = Many(5, i => Add<SpriteRenderer>("Slot" + (i + 1), a.RightBook, -200 + i * 100, 100));
		a.SlotLocks = Many(5, i => Obj("SlotLock" + (i + 1), a.Slots[i].gameObject));
		Btn("StartMission", a.RightBook, a, "StartMission");
		return a.gameObject;
	}

	static GameObject Weapons(GameObject root)
	{
		WeaponController w = Add<WeaponController>("WeaponController", root);
		// Besides the GameObject that Build stores in menu.WeaponController, the component itself
		// goes into menu.weaponController.
		menu.weaponController = w;
		w.LeftBook = Book("LeftBook", w.gameObject, -280, 0, -530, 0);
		// The right book is shown at (83, 70) and hidden at (890, 70), which is a Slide offset of
		// (807, 0).
		w.RightBook = Book("RightBook", w.gameObject, 83, 70, 890, 70);
		Home(w, w.RightBook);
		GunSwipe swipe = Add<GunSwipe>("GunSwipe", w.LeftBook);
		// The swipe strip lies at y -250, with z -5 in front of the book. A 1024 by 120 box gives
		// it its touch area.
		swipe.transform.position = new Vector3(0, -250, -5);
		Box(swipe.gameObject, 1024, 120);
		swipe.GunItemPrefab = Prefab("GunItem");
		swipe.GunItemPrefab.AddComponent<SpriteRenderer>();
		// There are fifteen weapon sprites, the same count as the guns the mission scene gives the
		// player.
		swipe.WeaponsTexture = Many(15, i => new Sprite());
		Add<GunDesc>("GunDesc", w.LeftBook).Stars = Many(5, i => Blank("Star" + (i + 1), w.LeftBook));
		Add<WeaponStatisticsController>("WeaponStatistics", w.RightBook);
		w.UpgradeButton = Btn("UpgradeButton", w.RightBook, w, "UpgradeWeapon");
		w.EquipButton = Btn("EquipButton", w.RightBook, w, "EquipWeapon");
		w.UnequipButton = Btn("UnequipButton", w.RightBook, w, "UnequipWeapon");
		w.AmmoButton = Btn("AmmoButton", w.RightBook, w, "AmmoWeapon");
		w.UnlockButton = Btn("UnlockButton", w.RightBook, w, "UnlockWeapon");
		w.UnlockGoldButton = Btn("UnlockGoldButton", w.RightBook, w, "UnlockGoldWeapon");
		w.coolDownWeaponButton = Tap<CoolDownWeaponButton>("CoolDownWeaponButton", w.RightBook);
		// The primary/secondary chooser is a separate hidden object under root, not in a book, so
		// no book offset applies to it.
		EquipGunController eq = Add<EquipGunController>(Hide(Obj("EquipGunController", root)));
		Btn("EquipPrimary", eq.gameObject, eq, "EquipPrimary");
		Btn("EquipSecondary", eq.gameObject, eq, "EquipSecondary");
		return w.gameObject;
	}

	static GameObject Mercenaries(GameObject root)
	{
		MercenaryController m = Add<MercenaryController>("MercenaryController", root);
		m.RightBook = Book("RightBook", m.gameObject, 0, 0, 760, 0);
		Home(m, m.RightBook);
		// Photo i gets (MercenaryEnum)i, which covers the enum values 0 to 4 by cast. The same
		// order fills Mercenary1 to Mercenary5 and the 1-based IDs of mercenarys, so photo 0 goes
		// with ID 1, "Mercenary 1".
		MercenaryPhoto[] photos = Many(5, i =>
		{
			MercenaryPhoto p = Tap<MercenaryPhoto>("Mercenary" + (i + 1), m.RightBook);
			p.mercenary = (MercenaryEnum)i;
			return p;
		});
		m.Mercenary1 = photos[0]; m.Mercenary2 = photos[1]; m.Mercenary3 = photos[2]; m.Mercenary4 = photos[3]; m.Mercenary5 = photos[4];
		m.mercenarys = Many(5, i => new Mercenary { ID = i + 1, Name = "Mercenary " + (i + 1) });
		m.ButtonUnlock = Btn("ButtonUnlock", m.RightBook, m, "UnlockMercenary");
		m.ButtonUpgrade = Btn("ButtonUpgrade", m.RightBook, m, "UpgradeMercenary");
		m.ButtonHire = Btn("ButtonHire", m.RightBook, m, "HireMercenary");
		m.ButtonFree = Btn("ButtonFree", m.RightBook, m, "FreeMercenary");
		m.ButtonGoldUnlock = Btn("ButtonGoldUnlock", m.RightBook, m, "GoldUnlockMercenary");
		m.mercenaryDesc = Add<MecenaryDesc>("MecenaryDesc", m.RightBook);
		m.mercenaryDesc.Stars = Many(5, i => Obj("Star" + (i + 1), m.mercenaryDesc.gameObject));
		m.EqMerc = Hide(Obj("EqMerc", m.RightBook));
		// The model holder hangs under the pane root, not the right book, and starts hidden. The
		// five models are its children.
		m.Model = Hide(Obj("Model", m.gameObject));
		m.Models = Many(5, i => Obj("Model" + (i + 1), m.Model));
		return m.gameObject;
	}

	static GameObject Shop(GameObject root)
	{
		ShopController s = Add<ShopController>("ShopController", root);
		s.LeftBook = Book("LeftBook", s.gameObject, -280, 0, -520, 0);
		s.RightBook = Book("RightBook", s.gameObject, 0, 0, 800, 0);
		Home(s, s.RightBook);
		// Each tab icon is a ShopEnumButton carrying its ShopEnum: BANK, BOOSTS or ITEMS.
		s.BankIco = ShopTab("BankIco", s.LeftBook, ShopEnum.BANK);
		s.BoostIco = ShopTab("BoostIco", s.LeftBook, ShopEnum.BOOSTS);
		s.ItemIco = ShopTab("ItemIco", s.LeftBook, ShopEnum.ITEMS);
		s.BankMenu = Hide(Obj("BankMenu", s.RightBook));
		s.bankItemsController = Add<BankItemsController>("BankItemsController", s.BankMenu, 200, 0);
		int[] packs = { 75, 450, 1400, 4000, 7200, 37500, 225000 };
		// There are seven packs. Each pack size goes into both FakeCurrency and RealCurrency; for
		// example, index 2 gives 1400 for both.
		s.bankItemsController.BankObjects = Many(7, i => new BankObject { FakeCurrency = packs[i], RealCurrency = packs[i] });
		GameObject bank = s.bankItemsController.BankItemPrefab = Prefab("BankItem");
		Box(bank, 240, 150);
		Add<BankItem>(bank);
		s.BoostMenu = Hide(Obj("BoostMenu", s.RightBook));
		s.boostItemController = Add<BoostItemController>("BoostItemController", s.BoostMenu, 200, 0);
		BoostEnum[] boosts = (BoostEnum[])Enum.GetValues(typeof(BoostEnum));
		// This uses the same boost list as the armory: every BoostEnum value but the first, each a
		// 240 by 150 item named "Boost" plus the value.
		s.boostItemController.BoostItems = Many(boosts.Length - 1, i =>
		{
			BoostItem b = Add<BoostItem>(Box(Obj("Boost" + boosts[i + 1], s.boostItemController.gameObject), 240, 150));
			b.boost = boosts[i + 1];
			return b;
		});
		s.ItemsMenu = Hide(Obj("ItemsMenu", s.RightBook));
		// The items tab: the in-game shop's buy buttons, their counts shown by the tab's texts.
		ShopItemController items = s.shopItemController = Add<ShopItemController>("ShopItemController", s.ItemsMenu);
		BuyItemHUDController buy = Add<BuyItemHUDController>(s.ItemsMenu);
		// Each count is one text given to both controllers, so writes from either land on the same
		// TextMesh.
		buy.GrenadeAmount = items.GrenadeAmount = Text("GrenadeAmount", s.ItemsMenu);
		buy.MedkitAmount = items.MedkitAmount = Text("MedkitAmount", s.ItemsMenu);
		buy.grenadeButton = Add<GrenadeButton>(Hide(Obj("GrenadeButton", s.ItemsMenu)));
		buy.medkitButton = Add<MedkitButton>(Hide(Obj("MedkitButton", s.ItemsMenu)));
		ItemButtons(s.ItemsMenu);
		Tap<FreeGoldButton>("FreeGoldButton", s.RightBook);
		// The shine object is made next to WatchVideo in the right book and handed to it as its
		// shineAdColony.
		Tap<WatchVideo>("WatchVideo", s.RightBook).shineAdColony = Add<ShineAdColony>("Shine", s.RightBook);
		s.FirstPurchaseBonus = Tap<ShopFirstPurchaseBonus>("FirstPurchaseBonus", s.gameObject).gameObject;
		// The bonus sits at z -10, in front of the pane. It gets a Slide offset of (0, -790), in
		// the same way the books get theirs.
		s.FirstPurchaseBonus.transform.position = new Vector3(0, 0, -10);
		Slide(s.FirstPurchaseBonus, 0, -790);
		return s.gameObject;
	}

	static GameObject Profile(GameObject root)
	{
		ProfilController p = Add<ProfilController>("ProfilController", root);
		p.LeftBook = Book("LeftBook", p.gameObject, -280, 0, -550, 0);
		p.RightBook = Book("RightBook", p.gameObject, 0, 0, 800, 0);
		Home(p, p.RightBook);
		// ProfilIco keeps ProfilEnumButton's default profilEnum. Only the achievements tab is set,
		// to ACHIEVEMENTS.
		p.ProfilIco = Tap<ProfilEnumButton>("ProfilIco", p.LeftBook).gameObject;
		ProfilEnumButton tab = Tap<ProfilEnumButton>("AchievementsIco", p.LeftBook);
		tab.profilEnum = ProfilEnum.ACHIEVEMENTS;
		p.AchievementsIco = tab.gameObject;
		// Home is called for this pane twice, first with the right book and then with the Profil
		// page.
		Home(p, p.Profil = Obj("Profil", p.RightBook));
		// Left inactive like the scene's second page, so its lists build their rows when first opened.
		p.Achievements = Hide(Obj("Achievements", p.RightBook));
		AchievementsController a = Add<AchievementsController>("AchievementsController", p.Achievements);
		// One AchievementItem prefab serves all three lists. Its reward button sits 80 to the
		// right and 1 nearer, and points back at the item through achievementItem.
		GameObject item = Prefab("AchievementItem");
		Box(item, 240, 110);
		AchievementItem ai = Add<AchievementItem>(item);
		ai.PlaceHolder = Add<SpriteRenderer>("PlaceHolder", item);
		ai.RewardButton = Tap<AchievementRewardButton>("RewardButton", item).gameObject;
		ai.RewardButton.transform.localPosition = new Vector3(80, 0, -1);
		ai.RewardButton.GetComponent<AchievementRewardButton>().achievementItem = ai;
		// Each list and its tab button carry the same AchievementsEnum, so KILLS, WEAPONS and
		// BOOSTS each pair a swipe with a button.
		a.Kills = Swipe("Kills", a, AchievementsEnum.KILLS, item);
		a.Weapons = Swipe("Weapons", a, AchievementsEnum.WEAPONS, item);
		a.Boosts = Swipe("Boosts", a, AchievementsEnum.BOOSTS, item);
		a.KillsButton = Tab("KillsButton", a, AchievementsEnum.KILLS);
		a.WeaponsButton = Tab("WeaponsButton", a, AchievementsEnum.WEAPONS);
		a.BoostsButton = Tab("BoostsButton", a, AchievementsEnum.BOOSTS);
		// Each kind gets 40 sprites.
		a.AchievementsSpritesKills = Many(40, i => new Sprite());
		a.AchievementsSpritesWeapons = Many(40, i => new Sprite());
		a.AchievementsSpritesBoosts = Many(40, i => new Sprite());
		return p.gameObject;
	}

	static GameObject ShopTab(string name, GameObject parent, ShopEnum tab)
	{
		ShopEnumButton b = Tap<ShopEnumButton>(name, parent);
		b.shopEnum = tab;
		return b.gameObject;
	}

	static AchievementsSwipe Swipe(string name, AchievementsController a, AchievementsEnum kind, GameObject item)
	{
		AchievementsSwipe s = Add<AchievementsSwipe>(name, a.gameObject);
		// All three swipes are placed at world x 200, so the lists share one spot on the page.
		s.transform.position = new Vector3(200, 0, 0);
		s.achievementsEnum = kind;
		s.AchievementItemPrefab = item;
		return s;
	}

	static GameObject Tab(string name, AchievementsController a, AchievementsEnum kind)
	{
		AchievementsEnumButton b = Tap<AchievementsEnumButton>(name, a.gameObject);
		b.achievementsEnum = kind;
		return b.gameObject;
	}

	static GameObject Gallery(GameObject root)
	{
		GalleryController g = Add<GalleryController>("GalleryController", root);
		g.LeftBook = Book("LeftBook", g.gameObject, -240, 0, -540, 0);
		g.RightBook = Book("RightBook", g.gameObject, 0, 0, 770, 0);
		Home(g, g.RightBook);
		GallerySwipe s = Add<GallerySwipe>("GallerySwipe", g.RightBook);
		// The swipe sits at world x 330 with ten textures. Its item prefab gets a 200 by 140 box,
		// a SpriteRenderer and a GalleryItem.
		s.transform.position = new Vector3(330, 0, 0);
		s.Texture = Many(10, i => new Sprite());
		s.GalleryItemPrefab = Prefab("GalleryItem");
		Box(s.GalleryItemPrefab, 200, 140);
		s.GalleryItemPrefab.AddComponent<SpriteRenderer>();
		Add<GalleryItem>(s.GalleryItemPrefab);
		return g.gameObject;
	}

	static GameObject DailyTasks(GameObject root)
	{
		// This is made with Tap, and the next line uses its collider.
		DailyTaskContoller d = Tap<DailyTaskContoller>("DailyTask", root);
		d.collider.enabled = false; // Show enables it, Hide disables it
		Home(d, d.Book = Book("Book", d.gameObject, 0, 0, 0, -845));
		// Row i is DailyTask(i+1), and its button DailyTask(i+1)Button gets ID i+1; for example,
		// the second row is DailyTask2 with button ID 2. The rows fill dailyTask1 to dailyTask3 in
		// order.
		DailyTask[] rows = Many(3, i =>
		{
			DailyTask t = Add<DailyTask>("DailyTask" + (i + 1), d.Book);
			DailyTaskButton b = Tap<DailyTaskButton>("DailyTask" + (i + 1) + "Button", t.gameObject);
			b.ID = i + 1;
			t.Button = b.gameObject;
			t.ButtonText = Text("ButtonText", t.Button);
			return t;
		});
		d.dailyTask1 = rows[0]; d.dailyTask2 = rows[1]; d.dailyTask3 = rows[2];
		// The share popup hangs under root, outside the book, and starts hidden. Its Close button
		// targets the SharePopupMenu.
		d.sharePopupMenu = Add<SharePopupMenu>(Hide(Obj("SharePopupMenu", root)));
		Btn("ShareClose", d.sharePopupMenu.gameObject, d.sharePopupMenu, "Close");
		Tap<PostFacebookButton>("PostFacebookButton", d.sharePopupMenu.gameObject);
		return d.gameObject;
	}

	static GameObject Slots(GameObject root)
	{
		SlotController s = Add<SlotController>("SlotController", root);
		Home(s, s.Book = Book("Book", s.gameObject, 0, 0, 0, -845));
		// Each drum is a button, Drum1 to Drum3, calling SpinDrum1 to SpinDrum3. Drums keeps the
		// text inside each button; for example, Drum2's text is Drum2Text.
		s.Drums = Many(3, i => Text("Drum" + (i + 1) + "Text", Btn("Drum" + (i + 1), s.Book, s, "SpinDrum" + (i + 1))));
		return s.gameObject;
	}

	static GameObject DailyReward(GameObject root)
	{
		DailyRewardController d = Tap<DailyRewardController>("dailyRewardController", root);
		d.collider.enabled = false; // Show turns it on, as DailyTask's
		Home(d, d.Book = Book("Book", d.gameObject, 0, 0, 0, -845));
		// Five day objects are placed in the reward book, Day1 to Day5.
		d.Days = Many(5, i => Obj("Day" + (i + 1), d.Book));
		return d.gameObject;
	}

	static GameObject Options(GameObject root)
	{
		OptionsController o = Add<OptionsController>("OptionsController", root);
		// The pane is shown at x -330. With the Slide offset of -220, its hidden place is at x
		// -550.
		o.transform.position = new Vector3(-330, 0, 0);
		Slide(o.gameObject, -220, 0);
		// The slider runs along the bottom band, clear of the tap grid, in 19 steps of 20.
		SensitivityButton s = Add<SensitivityButton>(Box(Obj("SensitivityButton", o.gameObject, 0, -350, -10), 44, 32));
		s.MinX = -190;
		s.MaxX = 190;
		s.SensitivityText = Text("SensitivityText", o.gameObject, 0, -300);
		Btn("MusicButton", o.gameObject, o, "SwitchMusic");
		Btn("SoundButton", o.gameObject, o, "SwitchSound");
		return o.gameObject;
	}
}
