// Shared start for every test: one engine, one game, reset before each test.
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Clears the engine, the saved progress and the game's static state, so each test starts as a
/// fresh install; then offers the few steps that most tests share.
/// </summary>
public abstract class Game
{
	static Game()
	{
		Scenes.Register();
	}

	protected Game()
	{
		Engine.Reset();
		PlayerPrefs.Folder = null;
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.seed = 7;
		// Callbacks that earlier scenes' objects registered on static events.
		foreach (Type t in typeof(MenuController).Assembly.GetTypes())
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (typeof(Delegate).IsAssignableFrom(f.FieldType) && !f.IsInitOnly && !t.IsGenericTypeDefinition)
					f.SetValue(null, null);
		MenuController.IsTutorial = false;
		MenuController.TutorialPage = 0;
		MenuController.RunFromLoader = false;
		MenuController.CanPlayMission = true;
		typeof(Global).GetField("lastGameStatus", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, LastGame.NONE);
		Global.WinGameCounterInRow = Global.LostGameCounterInRow = Global.GameCounterInRow = 0;
		Global.LostGameCounterInSesion = 0;
		GameController.isPause = GameController.inGame = GameController.InShop = false;
		FacebookUnity.RunFromFaceBook = FacebookUnity.FromGame = false;
		FacebookUnity.RewardNormal = FacebookUnity.RewardGold = 0;
		GameplayMissionStatus.CanExitToMenu = SharePopup.canShare = SharePopupMenu.canShare = false;
		Clicker.lockTime = 0;
		MedkitButton.locked = false;
		MissionData.missionToRun = 0;
		AutoAimViewFinder.Target = null;
	}

	protected static decimal Silver { get { return Unibiller.GetCurrencyBalance("NormalCoins"); } }
	protected static decimal Gold { get { return Unibiller.GetCurrencyBalance("GoldCoins"); } }

	protected static void SetSilver(decimal amount)
	{
		Unibiller.DebitBalance("NormalCoins", Silver);
		Unibiller.CreditBalance("NormalCoins", amount);
	}

	protected static void SetGold(decimal amount)
	{
		Unibiller.DebitBalance("GoldCoins", Gold);
		Unibiller.CreditBalance("GoldCoins", amount);
	}

	/// <summary>The menu of a player past the tutorial (the first start credits the coins).</summary>
	protected static MenuController Menu(int level = 1)
	{
		PlayerPrefs.SetInt("TutorialDone", 1);
		Global.Lvl = level;
		Global.LvlShowPopup = level;
		Application.LoadLevel("Menu3.0");
		Host.Wait(0.5f);
		return UnityEngine.Object.FindObjectOfType<MenuController>();
	}

	/// <summary>Taps an active object; fails the test if there is none of that name.</summary>
	protected static void Tap(string name, float wait = 1.2f)
	{
		Assert.True(Host.Tap(name), "no active object " + name);
		Host.Wait(wait);
	}

	protected static bool Active(string name)
	{
		return GameObject.Find(name) != null;
	}

	protected static T Find<T>() where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	/// <summary>The mission scene of the given mission, loaded as LoadingGame loads it, intro off.</summary>
	protected static GameController Mission(int mission, Action<GameController> wire = null)
	{
		PlayerPrefs.SetInt("TutorialDone", 1);
		MissionData.MissionToRun = mission;
		Application.LoadLevel(MissionData.GetMissionScene());
		GameController gc = Find<GameController>();
		gc.TurnOnIntro = false;
		if (wire != null)
			wire(gc);
		Host.Wait(0.2f);
		return gc;
	}

	/// <summary>Rounds of 8 s on the fire area, each ended by a grenade, until the results show.</summary>
	protected static void Fight(int rounds)
	{
		for (int i = 0; i < rounds && !Active("NavToMenu"); i++)
		{
			Host.Touch("Shoot");
			Host.Wait(8);
			Host.Release();
			Host.Tap("Grenade");
		}
		Host.Wait(3);
	}

	/// <summary>From the menu: Play, Go, Start, the loader's button, then the intro skipped.</summary>
	protected static GameController Play(int missionsDone, int level = 1)
	{
		Global.MissionDone = missionsDone;
		Menu(level);
		Tap("PlayButton");
		Tap("Go");
		Tap("StartMission", 3);
		Tap("Button");
		Tap("SkipIntroButton", 0.2f);
		return Find<GameController>();
	}
}
