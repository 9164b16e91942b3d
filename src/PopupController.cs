using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Menu and in-game popups: buy confirmations, "not enough" offers, info, exit, rating, level-up and
/// weapon suggestion. Button1 (yes, ok, shop, go) and Button2 (no, cancel) close the open popup and
/// then run its action once; the back key acts as Button2.
/// </summary>
public class PopupController : MonoBehaviour
{
	/// <summary>
	/// Lets a coin Button play its sound: set for buy confirmations, cleared for the other popups.
	/// </summary>
	public static bool PlayCoins = true;

	public MenuController menuController;

	// The one panel behind the confirm, "not enough", info and exit popups.
	public GameObject Popup;
	public TextMesh Text, Cost, Button1Text, Button2Text;
	public GameObject NormalIco, GoldIco, No;

	public GameObject AppRater;
	public bool RateGame;
	public LevelUP levelUP;
	public GameObject SuggestionPopup;
	public SpriteRenderer SuggestionSprite;

	private class Shown
	{
		public GameObject panel;
		public Action yes, no;
	}

	// The open panels, newest last.
	private List<Shown> shown = new List<Shown>();

	void Update()
	{
		// A panel closed by its own button (LevelUP, AppRater) leaves the list. The back key
		// answers the newest panel left (the menu clears it after each use), or is handed back.
		shown.RemoveAll(s => !s.panel.activeSelf);
		if(shown.Count > 0 && Global.BackAction == null)
			Global.BackAction = Button2;
		else if(shown.Count == 0 && Global.BackAction == (Action)Button2)
			Global.BackAction = null;
	}

	public void ShowBuyItemNormalPopup(int cost, Action onYes, Action onNo, string text)
	{
		ShowCost(cost, false, onYes, onNo, text, "Yes", "No");
		PlayCoins = true;
	}

	public void ShowBuyItemGoldPopup(int cost, Action onYes, Action onNo, string text = "Are you sure you want to buy?")
	{
		ShowCost(cost, true, onYes, onNo, text, "Yes", "No");
		PlayCoins = true;
	}

	public void ShowBuyItemNoEnoughtNormalPopup(int cost, Action onGoShop, Action onCancel, string text)
	{
		ShowCost(cost, false, onGoShop, onCancel, text, "Shop", "Cancel");
	}

	public void ShowBuyItemNoEnoughtGoldPopup(int cost, Action onGoShop, Action onCancel, string text)
	{
		ShowCost(cost, true, onGoShop, onCancel, text, "Shop", "Cancel");
	}

	public void ShowInfoPopup(string text, Action onOk = null)
	{
		ShowText(text, onOk, null, "Ok", null);
	}

	public void ShowExitPopup()
	{
		ShowText("Do you want to exit?", Application.Quit, null, "Yes", "No");
	}

	public void ShowAppRater()
	{
		Open(AppRater, null, null);
	}

	/// <summary>
	/// Fills the LevelUP panel; a null sprite hides its part. Its own buttons close it (ChcekIt runs
	/// checkIt once).
	/// </summary>
	public void ShowLevelUp(int silver, int gold, Sprite boostSprite, Sprite firstSprite, Sprite secondSprite, Action checkIt)
	{
		levelUP.SilverReward.text = silver.ToString();
		levelUP.GoldReward.text = gold.ToString();
		// MenuController credits 3 of the level's boost.
		levelUP.BoostRewardObj.SetActive(boostSprite != null);
		levelUP.BoostSptiteplaceHolder.sprite = boostSprite;
		levelUP.BoostAmount.text = "x3";
		levelUP.UnlockItems.SetActive(firstSprite != null || secondSprite != null);
		levelUP.FirstUnlockItems.SetActive(firstSprite != null);
		levelUP.FirstItemUnlockedSprite.sprite = firstSprite;
		levelUP.SecondUnlockItems.SetActive(secondSprite != null);
		levelUP.SecondItemUnlockedSprite.sprite = secondSprite;
		levelUP.ChcekItButton = checkIt;
		Open(levelUP.gameObject, null, null);
	}

	public void ShowSuggestionPopup(Sprite weaponSprite, Action onGo)
	{
		SuggestionSprite.sprite = weaponSprite;
		Open(SuggestionPopup, onGo, null);
	}

	public void GoToShop()
	{
		menuController.ShowShop();
	}

	public void Button1()
	{
		Close(true);
	}

	public void Button2()
	{
		Close(false);
	}

	private void ShowCost(int cost, bool gold, Action onYes, Action onNo, string text, string button1, string button2)
	{
		ShowText(text, onYes, onNo, button1, button2);
		Cost.gameObject.SetActive(true);
		Cost.text = cost.ToString();
		NormalIco.SetActive(!gold);
		GoldIco.SetActive(gold);
	}

	/// <summary>
	/// A null button2 hides the No button.
	/// </summary>
	private void ShowText(string text, Action onYes, Action onNo, string button1, string button2)
	{
		PlayCoins = false;
		Text.text = text;
		Cost.gameObject.SetActive(false);
		NormalIco.SetActive(false);
		GoldIco.SetActive(false);
		Button1Text.text = button1;
		No.SetActive(button2 != null);
		if(button2 != null)
			Button2Text.text = button2;
		Open(Popup, onYes, onNo);
	}

	/// <summary>
	/// A panel opened over another leaves it shown (the rating prompt and a level-up on the same
	/// menu visit both stay); the buttons and the back key act on the newest, then on the one
	/// below. A panel shown again drops its older content.
	/// </summary>
	private void Open(GameObject panel, Action onYes, Action onNo)
	{
		shown.RemoveAll(s => s.panel == panel);
		shown.Add(new Shown { panel = panel, yes = onYes, no = onNo });
		panel.SetActive(true);
		Global.BackAction = Button2;
	}

	/// <summary>
	/// The popup is closed and the back key set before the action runs, so an action may open
	/// another popup or set its own back action.
	/// </summary>
	private void Close(bool yes)
	{
		if(shown.Count == 0)
			return;
		Shown s = shown[shown.Count - 1];
		shown.Remove(s);
		s.panel.SetActive(false);
		Global.BackAction = shown.Count > 0 ? Button2 : (Action)null;
		Action action = yes ? s.yes : s.no;
		if(action != null)
			action();
	}
}
