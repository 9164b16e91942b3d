/*
 * Drives the main menu. Start prepares achievements, tutorial state, badge flags and level-up
 * actions, then, depending on how the menu was reached and on stored progress, shows a share
 * reward, daily reward, app rater, level-up popup, ad or weapon suggestion. Panes open through
 * SwitchPane, which hides the current pane and shows the next after the delays their IPane
 * components return, with LockAction blocking other switches meanwhile. Update keeps tutorial
 * pages, the options and back buttons and the escape key in step with the open pane.
 */
using UnityEngine;
using System.Collections;

public class MenuController : MonoBehaviour
{
	public UpperBarcontroller upperBarcontroller;
	public GameObject MissionPopup;
	public GameObject MissionArmory;
	public GameObject ShopController;
	public GameObject DailyTask;
	public GameObject MercenaryController;
	public GameObject WeaponController;
	public GameObject ProfilController;
	public GameObject SlotController;
	public GameObject OptionsController;
	public GameObject dailyRewardController;
	public GameObject GalleryController;
	
	private GameObject Currentpane;
	public WeaponController weaponController;
	private bool LockAction =false;
	public static bool CanPlayMission = true;
	public DailyTaskContoller dailyTaskContoller;
	public GameObject OptionsButton,BackButton;
	public PopupController popupController;
	public Levels[] levels;
	public System.Action[] LevelCheckIt;
	public static bool RunFromLoader = false;
	public static bool IsTutorial = false;
	public static int TutorialPage = 0;
	public GameObject[] TutorialPages;

	private void Start()
	{
		if(FindObjectOfType<TapjoySample>()!=null)
		FindObjectOfType<TapjoySample>().menuController = this;

		ProfilButton.ShowNewIcoAction = null;

		InitAchiv();
		Unibiller.Initialise(null);
		// Until TutorialDone is set, every start wipes all stored progress and runs the tutorial
		// again.
		if(PlayerPrefs.GetInt("TutorialDone",0) == 0){
			PlayerPrefs.DeleteAll();
			PlayerPrefs.Save();
			IsTutorial = true;
		}else{
			IsTutorial = false;
		}
		
		// The slot badge shows when any of the three stored drum dates differs from today's date
		// string.
		if(PlayerPrefs.GetString("Drum1",string.Empty) != System.DateTime.Now.Date.ToString())
		{
			SlotButton.ShowNewIco = true;
		}else{
			if(PlayerPrefs.GetString("Drum2",string.Empty) != System.DateTime.Now.Date.ToString())
			{
				SlotButton.ShowNewIco = true;
			}else{
				if(PlayerPrefs.GetString("Drum3",string.Empty) != System.DateTime.Now.Date.ToString())
				{
					SlotButton.ShowNewIco = true;
				}else{
					SlotButton.ShowNewIco = false;
				}
			}
		}

		// Slot k is handed to the level-up popup shown while LvlShowPopup is k + 1 and opens the
		// weapon pane on the matching weapon; assigning index 16 needs levels to hold at least 17
		// entries.
		LevelCheckIt = new System.Action[levels.Length];
		LevelCheckIt[0] = delegate { 
			weaponController.GoToWeapon(2);
			ShowWeaponPaneButton.ShowNewIco = true;
		};
		LevelCheckIt[1] = delegate { 
			weaponController.GoToWeapon(3);
			ShowWeaponPaneButton.ShowNewIco = true;
		};
		LevelCheckIt[2] = delegate { 
			weaponController.GoToWeapon(4);
			ShowWeaponPaneButton.ShowNewIco = true;
		};
		LevelCheckIt[3] = delegate { 
			weaponController.GoToWeapon(5);
			ShowWeaponPaneButton.ShowNewIco = true;
		};
		LevelCheckIt[4] = delegate { 
			weaponController.GoToWeapon(6);
			ShowWeaponPaneButton.ShowNewIco = true;
		};
		LevelCheckIt[5] = delegate { 
			weaponController.GoToWeapon(7);
			ShowWeaponPaneButton.ShowNewIco = true;
		};
		LevelCheckIt[6] = delegate { 
			weaponController.GoToWeapon(8);
			ShowWeaponPaneButton.ShowNewIco = true;
		};
		LevelCheckIt[7] = delegate { 
			weaponController.GoToWeapon(9);
			ShowWeaponPaneButton.ShowNewIco = true;
		};
		LevelCheckIt[8] = delegate { 
			weaponController.GoToWeapon(10);
			ShowWeaponPaneButton.ShowNewIco = true;
		};
		LevelCheckIt[9] = delegate { 
			weaponController.GoToWeapon(11);
			ShowWeaponPaneButton.ShowNewIco = true;
		};
		LevelCheckIt[10] = delegate { 
			weaponController.GoToWeapon(12);
			ShowWeaponPaneButton.ShowNewIco = true;
		};
		LevelCheckIt[11] = delegate { 
			weaponController.GoToWeapon(13);
			ShowWeaponPaneButton.ShowNewIco = true;
		};
		LevelCheckIt[13] = delegate { 
			weaponController.GoToWeapon(14);
			ShowWeaponPaneButton.ShowNewIco = true;
		};
		LevelCheckIt[16] = delegate { 
			weaponController.GoToWeapon(15);
			ShowWeaponPaneButton.ShowNewIco = true;
		};
		
		Time.timeScale = 1;
		Global.Init();
		upperBarcontroller.UpdateStats();

		if(FacebookUnity.RunFromFaceBook){
			// The share reward clears its own handler, so it pays 5000 coins once.
			SharePopup.OnShareComplete = delegate {
				Unibiller.CreditBalance (CurrencyEnum.NormalCoins.ToString (), 5000);
				upperBarcontroller.UpdateStats();
				dailyTaskContoller.Init();
				SharePopup.OnShareComplete = null;
			}; 
			
			ShowDailyTask();
			FacebookUnity.RunFromFaceBook = false;
			if(FacebookUnity.PostStory != null)
				FacebookUnity.PostStory();
		}else{
			// RunFromLoader is reset here, so the daily reward check happens once per entry from
			// the loader.
			if(RunFromLoader == true) {
				FacebookAndroid.init(true);
				RunFromLoader = false;
				if(DailyRewardController.CanGetDailyReward ()){
					ShowDailyRewards();
				}
			}
			
			bool RateShowed = false;
			// The rater shows when GameCounterInRow equals 2; RateShowed then keeps the
			// interstitial below from following it.
			if(Global.GameCounterInRow == 2){
				popupController.ShowAppRater();
				RateShowed = true;
			}

			// Rewards come one level per menu load: with Lvl 4 and LvlShowPopup 2 this shows
			// levels[1], pays its coins and, unless its boost is None, three boosts, and raises
			// LvlShowPopup to 3.
			if(Global.Lvl > Global.LvlShowPopup) {
				int lv = Global.LvlShowPopup-1;
				lv=Mathf.Clamp(lv,0,levels.Length-1);
				Levels l = levels[lv];
				popupController.ShowLevelUp(l.Silver,l.Gold, l.BoostSprite, l.FirstSprite, l.SecondSprite,LevelCheckIt[Mathf.Clamp(Global.LvlShowPopup-1,0,LevelCheckIt.Length-1)]);
				if(Global.Lvl==5)
					MercenaryButton.ShowNewIco = true;
				if(Global.Lvl==7)
					MercenaryButton.ShowNewIco = true;
				if(Global.Lvl==9)
					MercenaryButton.ShowNewIco = true;
				if(Global.Lvl==12)
					MercenaryButton.ShowNewIco = true;
				if(Global.Lvl==15)
					MercenaryButton.ShowNewIco = true;
				Unibiller.CreditBalance (CurrencyEnum.NormalCoins.ToString (), l.Silver );
				Unibiller.CreditBalance (CurrencyEnum.GoldCoins.ToString (), l.Gold);
				if(l.boostEnum != BoostEnum.None){
					Global.AddBoostAmount(l.boostEnum,3);
				}
				Global.LvlShowPopup++;
			} else {
				if(Global.WinGameCounterInRow>=2 && !RateShowed){
					AdManager.ShowInterstitialInGame();
				}
				// After a loss with an even session loss count, offers the weapon index two above
				// the higher of primary and secondary when it is at most 15: indexes 3 and 5 give
				// 7, showing WeaponsTexture[6].
				if(Global.LastGameStatus == LastGame.LOST && Global.LostGameCounterInSesion % 2 == 0 ){
					int gunindex = GunData.GetPrimaryWeapon();
					if(GunData.GetSecondaryWeapon()>gunindex){
						gunindex = GunData.GetSecondaryWeapon();
					}
					gunindex+=2;
					if(gunindex <=15){
						popupController.ShowSuggestionPopup(weaponController.gunSwipe.WeaponsTexture[gunindex-1],delegate{
							weaponController.GoToWeapon(gunindex);
						});
					}
				}
			}
		}
	}
	/// <summary>
	/// Delays the interstitial by one second, then shows it only if it has loaded.
	/// </summary>
	public void ShowAdDelay()
	{
		// Invoke finds ShowAd by name, so renaming that method stops the delayed ad.
		Invoke("ShowAd",1);
	}

	private void ShowAd()
	{
		if(AdManager.InterstitialEntryLoaded())
		{
			AdManager.ShowInterstitialEntry();
		}
	}

	private void Update()
	{
	
		// Only the page at TutorialPage stays active; from page 14 on the pages are left as they
		// were.
		if(IsTutorial && TutorialPage < 14){
			for(int i = 0; i < TutorialPages.Length; i++){
				TutorialPages[i].SetActive(i==TutorialPage);
			}
		}
		if(Currentpane != null){
			OptionsButton.SetActive(false);
			BackButton.SetActive(true);
		}else{
			OptionsButton.SetActive(true);
			BackButton.SetActive(false);
		}

		// During the tutorial escape asks to exit; otherwise a pending BackAction is used once
		// before falling back to closing the pane.
		if (Clicker.lockTime == 0 && Input.GetKeyDown (KeyCode.Escape)) {
			if(IsTutorial){
				popupController.ShowExitPopup();
			}else{
				if(Global.BackAction != null){
					Global.BackAction();
					Global.BackAction = null;
				}else{
					HideCurrent ();
				}
			}
		}
	}
	
	public void ShowShop()
	{
		if(!LockAction)
			StartCoroutine (SwitchPane(ShopController));
	}

	public void ShowDailyRewards()
	{
		if(!LockAction)
			StartCoroutine (SwitchPane(dailyRewardController));
	}
	
	public void ShowMissionPopup()
	{
		if(!LockAction)
			StartCoroutine (SwitchPane(MissionPopup));
	}
	
	public void ShowMissionArmory()
	{
		// The tutorial page moves even when LockAction blocks the switch.
		if(IsTutorial)
			TutorialPage = 13;
		if(!LockAction)
			StartCoroutine(SwitchPane(MissionArmory));
	}
	
	public void ShowDailyTask()
	{
		if(!LockAction)
			StartCoroutine(SwitchPane(DailyTask));
	}
	
	public void ShowMercenaryPane()
	{
		if(!LockAction)
			StartCoroutine (SwitchPane(MercenaryController));
	}
	
	public void ShowWeaponPane()
	{
		if(!LockAction)
			StartCoroutine (SwitchPane(WeaponController));
	}

	public void ShowGalleryPane()
	{
		if(!LockAction)
			StartCoroutine (SwitchPane(GalleryController));
	}
	
	public void ShowProfilPane()
	{
		if(!LockAction)
			StartCoroutine(SwitchPane(ProfilController));
	}
	
	public void ShowSlotPane()
	{
		if(!LockAction)
			StartCoroutine(SwitchPane(SlotController));
	}
	
	public void ShowOptionsPane()
	{
		if(!LockAction)
			StartCoroutine (SwitchPane(OptionsController));
	}
	
	/// <summary>
	/// With no pane open, back leads to the exit popup.
	/// </summary>
	public void HideCurrent()
	{
		if(Currentpane == null){
			popupController.ShowExitPopup();
		}else{
			if(!LockAction)
				StartCoroutine (SwitchPane(null));
		}
	}
	
	public int GetBoostCount(BoostEnum boost)
	{
		int count = 0;
		count = MissionArmory.GetComponent<MissionArmory>().GetBoost(boost).GetCount();
		return count;
	}
	
	/// <summary>
	/// Asking for the open pane does nothing, and null only hides. LockAction is held from the
	/// start of the hide to the end of the show; each pane needs an IPane component whose Hide and
	/// Show return the seconds to wait.
	/// </summary>
	private IEnumerator SwitchPane(GameObject pane)
	{
		if(Currentpane != pane)
		{
			LockAction =true;
			if(Currentpane != null)
			{
				yield return new WaitForSeconds(((IPane)Currentpane.transform.GetComponent(typeof(IPane))).Hide());
			}
			Currentpane = pane;
			if(Currentpane!=null)
				yield return new WaitForSeconds(((IPane)Currentpane.transform.GetComponent(typeof(IPane))).Show());
			LockAction = false;
		}
		
		yield return null;
	}

	//********ACHIVEMENT********//
	private void InitAchiv()
	{
		// Each progress value is count * 100 / target in integer division, so 120 kills give 240
		// for target 50 and 60 for target 200.
		AchievementData.SetAchievementCompleteProgress(16, Global.ZombieKilledTotal * 100 / 1);
		AchievementData.SetAchievementCompleteProgress(17, Global.ZombieKilledTotal * 100 / 50);
		AchievementData.SetAchievementCompleteProgress(18, Global.ZombieKilledTotal * 100 / 200);
		AchievementData.SetAchievementCompleteProgress(19, Global.ZombieKilledTotal * 100 / 500);
		AchievementData.SetAchievementCompleteProgress(20, Global.ZombieKilledTotal * 100 / 2000);
		AchievementData.SetAchievementCompleteProgress(21, Global.ZombieKilledTotal * 100 / 5000);
		
		AchievementData.SetAchievementCompleteProgress(22, Global.BossKilled * 100 / 1);
		AchievementData.SetAchievementCompleteProgress(23, Global.BossKilled * 100 / 5);
		AchievementData.SetAchievementCompleteProgress(24, Global.BossKilled * 100 / 20);
		AchievementData.SetAchievementCompleteProgress(25, Global.BossKilled * 100 / 50);

		AchievementData.SetAchievementCompleteProgress(26, Global.Lvl * 100 / 4);
		AchievementData.SetAchievementCompleteProgress(27, Global.Lvl * 100 / 6);
		AchievementData.SetAchievementCompleteProgress(28, Global.Lvl * 100 / 3);
		AchievementData.SetAchievementCompleteProgress(29, Global.Lvl * 100 / 7);
		AchievementData.SetAchievementCompleteProgress(30, Global.Lvl * 100 / 1);
	}
}
