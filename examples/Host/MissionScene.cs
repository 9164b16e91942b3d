// The host's part: the mission scenes (Unity's scene files, built in code). One builder serves
// every scene of the mission table and the tutorial's "Level_01_Tunnel_bis".
using System;
using System.Collections.Generic;
using UnityEngine;
using static Scenes;

/// <summary>
/// A mission: the level (ground, railroad, player, spawn points, crates, barrels, the supply
/// plane) far behind the HUD's camera at the origin, so GUI rays never reach the level. As
/// EnemyController's zig-zag walk (WalkZ) expects, the spawn points lie near x = 0 and enemies walk
/// along +z to the player, who looks back along -z. Touch areas that PlayerController measures by
/// distance (fire, reload, grenade, medkit, buy ammo, skip overheat) sit in the bottom band, clear
/// of the tap grid and of each other.
/// </summary>
public static class MissionScene
{
	/// <summary>
	/// This is the depth of the level root, while the HUD root stays at the origin.
	/// </summary>
	const float Z = -10000;

	/// <summary>The scenes the mission table names (column SCENE of Data/MISSIONS).</summary>
	public static IEnumerable<string> Names()
	{
		// The first row is the header. The index of its "SCENE" cell picks the column read from
		// every later row.
		string[] rows = ((TextAsset)Resources.Load("Data/MISSIONS")).text.Split('\n');
		int col = Array.IndexOf(rows[0].Trim().Split('\t'), "SCENE");
		// A HashSet lists a scene once, even when several missions name it.
		HashSet<string> names = new HashSet<string>();
		for (int i = 1; i < rows.Length; i++)
		{
			// Trim drops a trailing '\r' and any edge tabs and spaces. A row whose last cells are
			// empty therefore ends up shorter, and the length check below skips it.
			string[] cells = rows[i].Trim().Split('\t');
			if (cells.Length > col && cells[col] != "")
				names.Add(cells[col]);
		}
		return names;
	}

	/// <summary>
	/// Level runs before Hud, because Hud reads gc.playercontroller and Level is what sets it.
	/// </summary>
	public static void Build()
	{
		Begin();
		GameObject gui = Root("GUI");
		Camera guiCam = GuiCamera(gui, null, 0, 0);
		// GameController sits under the GUI root. Level and Hud fill its fields.
		GameController gc = Add<GameController>("GameController", gui);
		Sound("Music", gui, true);
		GameObject level = Root("Level", 0, 0, Z);
		Level(level, gc);
		Hud(gui, gc, guiCam);
		End();
	}

	static GameObject Tagged(string name, string tag, GameObject parent, float x, float y, float z)
	{
		GameObject go = Obj(name, parent, x, y, z);
		go.tag = tag;
		return go;
	}

	static void Level(GameObject level, GameController gc)
	{
		// The 200 by 200 ground is centred at z -20. The railroad is a 200 by 4 strip at z -80,
		// placed 0.05 higher (y -0.45 against -0.5). Both are tagged by their names.
		Box(Tagged("Ground", "Ground", level, 0, -0.5f, -20), 200, 1, 200);
		Box(Tagged("Railroad", "Railroad", level, 0, -0.45f, -80), 200, 1, 4);

		PlayerController player = Add<PlayerController>(Tagged("Player", "Player", level, 0, 0, 0));
		gc.playercontroller = player;
		// The camera sits at eye height 1.7 under the player and is tagged MainCamera.
		// TargetToView, the hand and GunCamera are its children.
		GameObject cam = Tagged("PlayerCamera", "MainCamera", player.gameObject, 0, 1.7f, 0);
		player.PlayerCamera = cam.AddComponent<Camera>();
		gc.cameraController = Add<CameraController>(cam);
		Tagged("TargetToView", "TargetToView", cam, 0, 0, 0);
		player.HandR = Obj("HandR", cam, 0.3f, -0.3f, 0.5f);
		gc.GunCamera = Obj("GunCamera", cam);
		// There are fifteen gun prefabs, with IDs 1 to 15 (Gun1 has ID 1).
		player.Guns = Many(15, i =>
		{
			GameObject g = Prefab("Gun" + (i + 1));
			Add<GunController>(g).ID = i + 1;
			return g;
		});
		player.HeartAudio = Sounds(player.gameObject, "HeartAudio", 2);
		// Turned after its children are made, as a new child keeps its world rotation.
		player.transform.rotation = Quaternion.Euler(0, 180, 0);

		WaveManagerv2 waves = Add<WaveManagerv2>("WaveManager", level);
		// It is inactive from the start: Unity runs none of an inactive object's component
		// callbacks until it is activated.
		waves.gameObject.SetActive(false);
		// Spawn points sit at x -6, 0 and 6 for i = 0 to 2, and z -30.
		waves.SpawnPoints = Many(3, i => Obj("SpawnPoint" + (i + 1), level, -6 + 6 * i, 0, -30));
		GameObject thrown = Prefab("ThrowObject");
		Add<ThrowObject>(Box(thrown, 0.5f, 0.5f, 0.5f));
		// Each EnemysNormalType from 0 to 8, taken by cast, gets one prefab. All of them share the
		// single ThrowObject prefab.
		waves.Enemys = Many(9, i => Enemy((EnemysNormalType)i, thrown));
		gc.MerceneryPlaceHolder = Obj("MerceneryPlaceHolder", level, 2, 0, -1);
		gc.Mercerys = Many(5, i =>
		{
			GameObject m = Prefab("Mercenary" + (i + 1));
			Add<MercenaryAIController>(Box(m, 1, 1.8f, 1));
			return m;
		});
		gc.BossSpawnPlaceHolder = Obj("BossSpawnPlaceHolder", level, 0, 0, -30);
		// Each boss box is 2 by 3 by 2 and centred at y 1.5, so it spans y 0 to 3. Bosses use the
		// same thrown prefab as enemies.
		gc.Bosses = Many(2, i =>
		{
			GameObject b = Prefab("Boss" + (i + 1));
			b.AddComponent<Animator>();
			BoxCollider body = b.AddComponent<BoxCollider>();
			body.size = new Vector3(2, 3, 2);
			body.center = new Vector3(0, 1.5f, 0);
			Add<BossController>(b).ThrowObject = thrown;
			return b;
		});
		IntroOutroController io = Add<IntroOutroController>("IntroOutro", level);
		io.IntroScene = Hide(Obj("IntroScene", io.gameObject));
		io.OutroScene = Hide(Obj("OutroScene", io.gameObject));
		gc.IntroOutro = io.gameObject;

		// The crate prefab and the supply box share one RewardText prefab, which carries a
		// TextMesh and a SpriteRenderer.
		GameObject rewardText = Prefab("RewardText");
		RewardText rt = Add<RewardText>(rewardText);
		rt.textMesh = rewardText.AddComponent<TextMesh>();
		rt.spriteRenderer = rewardText.AddComponent<SpriteRenderer>();
		CrateController crates = Add<CrateController>("CrateController", level);
		crates.CratePlaceHolders = Obj("CratePlaceHolder", level, 3, 0, -12);
		crates.CratePrefab = Crate("Crate", rewardText);
		crates.supplys = new[]
		{
			new Supply { itemEnum = ItemEnum.CASH, Amount = 100, probability = 3 },
			new Supply { itemEnum = ItemEnum.GOLD, Amount = 1, probability = 1 },
			new Supply { itemEnum = ItemEnum.GRANADE, Amount = 1, probability = 2 },
			new Supply { itemEnum = ItemEnum.MEDKIT, Amount = 1, probability = 2 },
		};
		BarrelController barrels = Add<BarrelController>("BarrelController", level);
		// Barrel places sit at x -4, 0 and 4 at z -15, which is between the player and the spawn
		// points at z -30.
		barrels.BarrelPlaceHolders = Many(3, i => Obj("BarrelPlaceHolder" + (i + 1), level, -4 + 4 * i, 0, -15));
		barrels.BarrelPrefabPetrol = Barrel("BarrelPetrol");
		barrels.BarrelPrefabAcid = Barrel("BarrelAcid");

		Plane plane = Add<Plane>("Plane", level, -40, 20, -20);
		// The plane starts at x -40, then passes points at x -10, 10 and 30 (y 20, z -20), taking
		// 3 s to each. Only the middle point (i == 1, x 10) has DropBox set.
		plane.Points = Many(3, i => new PointsToPlane { Point = Obj("PlanePoint" + (i + 1), level, -10 + 20 * i, 20, -20), TimeToPoint = 3, DropBox = i == 1 });
		// The supply box is a crate with a fixed reward of one grenade, plus a Rigidbody and a
		// ParachuteController. It is the only entry in Boxes, with probability 1.
		GameObject box = Crate("SupplyBox", rewardText);
		Crate boxCrate = box.GetComponent<Crate>();
		boxCrate.itemEnum = ItemEnum.GRANADE;
		boxCrate.Reward = 1;
		box.AddComponent<Rigidbody>();
		Add<ParachuteController>(box);
		plane.Boxes = new[] { new BoxesToDrop { Box = box, Probability = 1 } };
		Add<DropController>("DropController", level).plane = plane;
	}

	/// <summary>An enemy model: body collider on the root, a head collider, the parts EnemyController uses.</summary>
	static GameObject Enemy(EnemysNormalType type, GameObject thrown)
	{
		GameObject e = Prefab("Enemy" + type);
		e.AddComponent<Animator>();
		BoxCollider body = e.AddComponent<BoxCollider>();
		// The body spans y 0 to 1.5. The head sphere at 1.7 with radius 0.25 spans 1.45 to 1.95,
		// overlapping the body by 0.05. The HP bar sits above both, at 2.2.
		body.size = new Vector3(0.8f, 1.5f, 0.8f);
		body.center = new Vector3(0, 0.75f, 0);
		EnemyController ec = Add<EnemyController>(e);
		GameObject head = Obj("Head", e, 0, 1.7f, 0);
		head.AddComponent<SphereCollider>().radius = 0.25f;
		ec.HeadShotPlaceHolder = head;
		ec.BodyShotPlaceHolder = Obj("Body", e, 0, 1.1f, 0);
		ec.HPBAR = Obj("HPBAR", e, 0, 2.2f, 0);
		ec.HPBar = Obj("HPBar", ec.HPBAR);
		ec.HPBarBG = Obj("HPBarBG", ec.HPBAR);
		ec.ThrowPosition = Obj("ThrowPosition", e, 0, 1.5f, 0.5f);
		// Types that none of the checks below match keep "Attack" and EnemyController's default
		// AI.
		ec.AttackAnim = "Attack";
		if (type == EnemysNormalType.Suicider)
		{
			ec.AttackAnim = "Kamikaze";
			Add<KamikazeController>(e);
		}
		if (type == EnemysNormalType.Bat)
			ec.bat = true;
		if (type == EnemysNormalType.Infantry)
			ec.AI = EnemyAI.WalkZ;
		if (type == EnemysNormalType.Specialist)
		{
			ec.AI = EnemyAI.Throw;
			ec.ThrowObject = thrown;
		}
		if (type == EnemysNormalType.Hero)
			ec.AI = EnemyAI.Jump;
		return e;
	}

	static GameObject Crate(string name, GameObject rewardText)
	{
		GameObject c = Prefab(name);
		Box(c, 1, 1, 1);
		Add<Crate>(c).RewardTextPrefab = rewardText;
		return c;
	}

	static GameObject Barrel(string name)
	{
		GameObject b = Prefab(name);
		Box(b, 1, 1.2f, 1);
		Barrel barrel = Add<Barrel>(b);
		barrel.Range = 5;
		barrel.DMG = 100;
		return b;
	}

	static void Hud(GameObject gui, GameController gc, Camera guiCam)
	{
		PopupController popups = Add<PopupController>("PopupController", gui);
		Home(popups, popups.Popup = Hide(Obj("Popup", gui)));
		Tap<Button1>("Yes", popups.Popup);
		popups.No = Tap<Button2>("No", popups.Popup).gameObject;
		// Layer 2 keeps this confirm popup over the pause panel, the two shops and revive, which
		// are all set to 1 at the end of this method.
		Modal(popups.Popup, 2);

		GUIController g = Add<GUIController>("GUIController", gui);
		gc.guicontroller = g;
		PlayerController player = gc.playercontroller;
		player.cameragui = guiCam;
		player.buffsController = Add<BuffsController>("BuffsController", g.gameObject).gameObject;
		// The boost icon prefab carries a SpriteRenderer, given to BoostItemInMenu as boost, along
		// with eight sprites.
		GameObject boost = player.BoostPrefab = Prefab("BoostIcon");
		BoostItemInMenu icon = Add<BoostItemInMenu>(boost);
		icon.boost = boost.AddComponent<SpriteRenderer>();
		icon.sprites = Many(8, i => new Sprite());

		// Touch areas (PlayerController / SkipOverheat measure the finger's distance in pixels).
		player.ShootSpritePosition = Add<Shooting>("Shoot", g.gameObject, 380, -200).gameObject;
		// The areas are laid out as reload (-420, -310), grenade (-160, -320), medkit (40, -320)
		// and buy ammo (-300, -200), with shoot at (380, -200). Grenade and medkit are 200 apart
		// on one row.
		player.ReloadGO = Add<Reload>("Reload", g.gameObject, -420, -310);
		player.GrenadeGO = Add<GrenadeButton>("Grenade", g.gameObject, -160, -320);
		player.MedkitGO = Add<MedkitButton>("Medkit", g.gameObject, 40, -320);
		player.BuyAmmoGO = Add<BuyAmmo>("BuyAmmo", g.gameObject, -300, -200);
		player.BuyAmmoGO.PrefabAmmoCost = TextPrefab("AmmoCost");
		// SkipOverheat sits at (100, -180), and its cost text is a TextPrefab. Its object is
		// hidden and kept as g.OverHeat.
		SkipOverheat skip = Add<SkipOverheat>("SkipOverheat", g.gameObject, 100, -180);
		skip.OverHeatParticle = TextPrefab("OverHeatCost");
		g.OverHeat = Hide(skip.gameObject);

		// Tap targets (Clicker).
		Tap<PauseButton>("PauseButton", g.gameObject);
		Tap<ChangeGun>("ChangeGun", g.gameObject);
		gc.AutoAimSwitch = Tap<SwitchAutoAim>("SwitchAutoAim", g.gameObject).gameObject;
		gc.HealMercenaryButton = Tap<MercenaryHealButton>("MercenaryHealButton", g.gameObject).gameObject;
		// The pause panel starts hidden and is stored in g.PauseButton. The resume and exit
		// buttons are inside it.
		g.PauseButton = Hide(Obj("PausePanel", g.gameObject));
		Tap<ResumeButton>("ResumeButton", g.PauseButton);
		Tap<ExitButton>("ExitButton", g.PauseButton);
		g.viewFinder = Add<ViewFinder>("ViewFinder", g.gameObject);
		// The viewfinder has four Part children, which are kept as transforms.
		g.viewFinder.Parts = Many(4, i => Obj("Part" + (i + 1), g.viewFinder.gameObject).transform);
		gc.NormalViewFinder = g.viewFinder.gameObject;
		gc.autoAimViewFinder = Add<AutoAimViewFinder>("AutoAimViewFinder", g.gameObject);
		g.InfiniAmmo = Hide(Obj("InfiniAmmo", g.gameObject));
		g.AmmoInfi = Text("AmmoInfi", g.InfiniAmmo);
		g.Bonus = Hide(Obj("Bonus", g.gameObject));
		g.BonusText = Text("BonusText", g.Bonus);
		g.BloodL = Hide(Obj("BloodL", g.gameObject));
		g.BloodR = Hide(Obj("BloodR", g.gameObject));
		gc.countingObj = Add<CountingObj>("CountingObj", g.gameObject);
		// The counting text is added on the CountingObj's own object.
		gc.countingObj.text = gc.countingObj.gameObject.AddComponent<TextMesh>();

		// The item shop (grenades and medkits for gold), opened when they run out.
		BuyItemHUDController shop = Add<BuyItemHUDController>(Hide(Obj("InGameShop", gui)));
		gc.buyItemHUDController = shop;
		g.InGameShop = shop.gameObject;
		ItemButtons(shop.gameObject);
		// CloseShop's Shop field points at the panel it sits on. The silver panel's close button
		// does the same.
		Tap<CloseShop>("CloseShop", shop.gameObject).Shop = shop.gameObject;
		// The silver panel, opened when ammo can't be paid: the coin packs (real money, unpaid).
		BuySilverHUDcontroller silver = Add<BuySilverHUDcontroller>(Hide(Obj("BuySilverHUD", gui)));
		gc.buySilverHUDcontroller = silver;
		PurchaseController packs = Add<PurchaseController>(silver.gameObject);
		// Purchase i gets ids[i] and starts hidden. The three fill Purchase1 to Purchase3 in
		// order.
		string[] ids = { "NORMAL37500", "NORMAL225000", "NORMAL700000" };
		GameObject[] pack = Many(3, i =>
		{
			SinglePurchaseItem p = Tap<SinglePurchaseItem>("Purchase" + (i + 1), silver.gameObject);
			p.ID = ids[i];
			return Hide(p.gameObject);
		});
		packs.Purchase1 = pack[0]; packs.Purchase2 = pack[1]; packs.Purchase3 = pack[2];
		Tap<CloseShop>("CloseSilverShop", silver.gameObject).Shop = silver.gameObject;

		gc.Revive = Hide(Obj("Revive", gui));
		Tap<ReviveOk>("ReviveOk", gc.Revive);
		Tap<ReviveCancel>("ReviveCancel", gc.Revive);
		Modal(g.PauseButton, 1);
		Modal(shop.gameObject, 1);
		Modal(silver.gameObject, 1);
		Modal(gc.Revive, 1);
		gc.SkipIntroOutroButton = Hide(Tap<SkipIntroButton>("SkipIntroButton", gui).gameObject);
		gc.showMissionComplete = Add<ShowMissionComplete>(Hide(Obj("MissionComplete", gui)));
		Add<HintsController>("HintsController", gui).MedkitHint = Hide(Obj("MedkitHint", gui));
		gc.GrenadeHint = Hide(Obj("GrenadeHint", gui));
		gc.ExitPopup = Hide(Obj("ExitPopup", gui));
		// The nine pages are named TutorialPage14 to TutorialPage22, continuing after the menu's
		// TutorialPage0 to TutorialPage13.
		gc.TutorialPages = Many(9, i => Hide(Obj("TutorialPage" + (14 + i), gui)));
		gc.ZombieExplo = Prefab("ZombieExplo");

		// The results, with sharing and the way back to the menu.
		GameplayMissionStatus status = Add<GameplayMissionStatus>(Hide(Obj("GameplayMissionStatus", gui)));
		gc.gameplayMissionStatus = status;
		Tap<NavToMenu>("NavToMenu", status.gameObject);
		// The share popup is hidden inside the results object, and ShareButton holds it as
		// sharePopup.
		SharePopup share = Add<SharePopup>(Hide(Obj("SharePopup", status.gameObject)));
		Tap<ShareButton>("ShareButton", status.gameObject).sharePopup = share.gameObject;
		Tap<FacebookButton>("FacebookButton", share.gameObject);
		Tap<TwitterUnity>("TwitterUnity", share.gameObject);
		Tap<CloseSharePopup>("CloseSharePopup", share.gameObject);
	}

	/// <summary>A "-N" cost text that rises and goes, as the crate's reward text does.</summary>
	static GameObject TextPrefab(string name)
	{
		// The prefab is a single object carrying both the RewardText and the TextMesh it writes.
		GameObject p = Prefab(name);
		p.AddComponent<RewardText>().textMesh = p.AddComponent<TextMesh>();
		return p;
	}
}
