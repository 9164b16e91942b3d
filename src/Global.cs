/*
 * Static store for settings, player progress and counters, mostly thin wrappers that read a
 * PlayerPrefs key with a default and write and save it on every set. A few setters do more:
 * LastGameStatus updates the in-memory streak counters, Exp runs the level-up loop through
 * CheckLvl and LvlUp, and the volume setters fire change callbacks. Boost counts use keys built
 * from the enum name, and ZombieKilledToday resets itself when the stored date is not today.
 */
using UnityEngine;

public class Global : MonoBehaviour {
	/// <summary>
	/// One-shot handler for the back key; MenuController calls it and clears it instead of closing
	/// the open pane.
	/// </summary>
	public static System.Action BackAction;
	public static int WIDTH= 1024;
	public static int HEIGHT = 768;
	public static string SceneName;

	private static LastGame lastGameStatus ;
	public static LastGame LastGameStatus {
		get { return Global.lastGameStatus; }
		// Every result adds to GameCounterInRow; a WIN clears the loss streak, a LOST clears the
		// win streak, and any other value clears both.
		set {
			GameCounterInRow++;

			if(value==LastGame.WIN){
				WinGameCounterInRow++;
			}else{
				WinGameCounterInRow = 0;
			}

			if(value==LastGame.LOST){
				LostGameCounterInRow++;
			}else{
				LostGameCounterInRow = 0;
			}

			Global.lastGameStatus = value;
		}
	}

	/// <summary>
	/// These counters are not stored in PlayerPrefs, so they start from zero on each launch.
	/// </summary>
	public static int WinGameCounterInRow;
	public static int LostGameCounterInRow;
	public static int GameCounterInRow;
	private static int lostGameCounterInSesion;
	public static int LostGameCounterInSesion {
		get { return Global.lostGameCounterInSesion; }
		
		set {
			Global.lostGameCounterInSesion = value;
		}
	}


	public static System.Action ChangeMusicVolume;
	public static System.Action ChangeSoundVolume;
	public static bool MusicVolume {
		get { return PlayerPrefs.GetInt ("MusicVolume", 1) == 1; }
		
		set {
			if (value) {
				PlayerPrefs.SetInt ("MusicVolume", 1);
			} else {
				PlayerPrefs.SetInt ("MusicVolume", 0);
			}
			PlayerPrefs.Save();

			// Listeners subscribe here so audio can follow the toggle; with none attached the
			// value is still saved.
			if(ChangeMusicVolume!=null)
			{
				ChangeMusicVolume();
			}
		}
	}

	public static bool SoundVolume {
		get { return PlayerPrefs.GetInt ("SoundVolume", 1) == 1; }
		
		set {
			if (value) {
				PlayerPrefs.SetInt ("SoundVolume", 1);
			} else {
				PlayerPrefs.SetInt ("SoundVolume", 0);
			}
			PlayerPrefs.Save();
			
			if(ChangeSoundVolume!=null)
			{
				ChangeSoundVolume();
			}
		}
	}
	
	public static bool Notyfication {
		get { return PlayerPrefs.GetInt ("Notyfication", 1) == 1; }
		
		set {
			if (value) {
				PlayerPrefs.SetInt ("Notyfication", 1);
			} else {
				PlayerPrefs.SetInt ("Notyfication", 0);
			}
			PlayerPrefs.Save();
		}
	}

	public static int Sensitivity {
		get { return PlayerPrefs.GetInt ("Sensitivity", 3) ;}
		
		set { 
			PlayerPrefs.SetInt ("Sensitivity", value);
			PlayerPrefs.Save();
		}
	}

	private static int senscounter;

	public static int BossKilled {
		get { return PlayerPrefs.GetInt ("BossKilled", 0); }
		
		set { 
			PlayerPrefs.SetInt ("BossKilled", value);
			PlayerPrefs.Save();
		}
	}

	public static int MissionToBoss {
		get { return PlayerPrefs.GetInt ("MissionToBoss", 5) ;}
		
		set { 
			PlayerPrefs.SetInt ("MissionToBoss", value);
			PlayerPrefs.Save();
		}
	}

	public static bool FirstPurchaseBonusRewarded {
		get { return PlayerPrefs.GetInt ("FirstPurchaseBonusReward",0)==1; }
		
		// Only true is written, so once stored the flag cannot be cleared through this property.
		set { 
			if (value) {
				PlayerPrefs.SetInt ("FirstPurchaseBonusReward",1);
				PlayerPrefs.Save();
			}
		}
	}


	//***************LEVEL**************
	public static int Lvl {
		// Level starts at 1 when no key is stored; LvlUp raises it and MenuController compares it
		// with LvlShowPopup.
		get { return PlayerPrefs.GetInt ("PlayerLevel", 1); }
		
		set { 
			PlayerPrefs.SetInt ("PlayerLevel", value);
			PlayerPrefs.Save();
		}
	}

	public static int LvlShowPopup {
		get { return PlayerPrefs.GetInt ("LvlShowPopup", 1); }
		
		set { 
			PlayerPrefs.SetInt ("LvlShowPopup", value);
			PlayerPrefs.Save();
		}
	}

	public static int MissionsOnMap {
		get { return 3; }
		
		set { 
			PlayerPrefs.SetInt ("MissionsOnMap", value);
			PlayerPrefs.Save();
		}
	}
	
	public static System.Action ChangeExp;

	public static int Exp {
		get { return PlayerPrefs.GetInt ("PlayerExp", 0);}
		
		set { 
			PlayerPrefs.SetInt ("PlayerExp", value); 
			PlayerPrefs.Save();
			// CheckLvl runs before ChangeExp, so listeners already see any new level.
			CheckLvl();
			if(ChangeExp!=null)
			{
				ChangeExp();
			}
		}
	}

	public static int ExpToLvlUp {
		get { return PlayerPrefs.GetInt ("ExpToLvlUp", 50); }
		
		set {
			PlayerPrefs.SetInt ("ExpToLvlUp", value);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// Exp cost of the next level after the current one: 50 at level 1, then 350 + (Lvl - 1) * 100,
	/// so 450 at level 2 and 550 at level 3.
	/// </summary>
	public static int ExpForNextLv()
	{
		int x = 50;

		if (Global.Lvl >= 2) 
		{ 
			x+=300;
		}
		x +=((Global.Lvl-1)*100);
		return x;
	}

	/// <summary>
	/// Recurses through LvlUp until the threshold exceeds current Exp, so one large gain can raise
	/// several levels.
	/// </summary>
	private static void CheckLvl()
	{
		if(ExpToLvlUp<=Exp)
		{
			LvlUp();
		}
	}
	
	/// <summary>
	/// Lvl rises before the cost is added, so the cost uses the new level: from threshold 50,
	/// setting Exp to 60 makes Lvl 2 and threshold 500, and the check then stops.
	/// </summary>
	private static void LvlUp()
	{
		Lvl++;
		ExpToLvlUp+=ExpForNextLv();
		CheckLvl();
	}
	//***************MISSION***************
	public static int MissionDone{
		get {
			// Without a default, a missing key reads as 0.
			return PlayerPrefs.GetInt("MissionDone");
		}
		set {
			PlayerPrefs.SetInt("MissionDone", value);
			PlayerPrefs.Save();
		}
	}
	
	//***************MISSION_SLOT***************
	public static int MissionSDone{
		get {
			return PlayerPrefs.GetInt("MissionSDone");
		}
		set {
			PlayerPrefs.SetInt("MissionSDone", value);
			PlayerPrefs.Save();
		}
	}
	
	public static int MissionADone{
		get {
			return PlayerPrefs.GetInt("MissionADone");
		}
		set {
			PlayerPrefs.SetInt("MissionADone", value);
			PlayerPrefs.Save();
		}
	}
	
	public static int MissionBDone{
		get {
			return PlayerPrefs.GetInt("MissionBDone");
		}
		set {
			PlayerPrefs.SetInt("MissionBDone", value);
			PlayerPrefs.Save();
		}
	}
	
	public static int MissionCDone{
		get {
			return PlayerPrefs.GetInt("MissionCDone");
		}
		set {
			PlayerPrefs.SetInt("MissionCDone", value);
			PlayerPrefs.Save();
		}
	}
	
	public static int MissionDDone{
		get {
			return PlayerPrefs.GetInt("MissionDDone");
		}
		set {
			PlayerPrefs.SetInt("MissionDDone", value);
			PlayerPrefs.Save();
		}
	}

	//************************DailyQuestAchiv************************
	public static int ZombieKilledTotal {
		get { return PlayerPrefs.GetInt ("ZombieKilledTotal", 0); }
		
		set {
			PlayerPrefs.SetInt ("ZombieKilledTotal", value);
			PlayerPrefs.Save();
		}
	}

	public static int Headshots {
		get { return PlayerPrefs.GetInt ("Headshots", 0); }
		
		set {
			PlayerPrefs.SetInt ("Headshots", value);
			PlayerPrefs.Save();
		}
	}

	public static int CriticalHits {
		get { return PlayerPrefs.GetInt ("CriticalHits", 0); }
		
		set {
			PlayerPrefs.SetInt ("CriticalHits", value);
			PlayerPrefs.Save();
		}
	}
	//************************ARMOR************************
	public static int ArmorLv {
		get { return PlayerPrefs.GetInt ("ArmorLv", 1); }
		
		set {
			PlayerPrefs.SetInt ("ArmorLv", value);
			PlayerPrefs.Save();
		}
	}

	public static int Armor {
		get { return PlayerPrefs.GetInt ("Armor", 0); }
		
		set {
			PlayerPrefs.SetInt ("Armor", value);
			PlayerPrefs.Save();
		}
	}

	public static int ArmorMAX {
		get { return PlayerPrefs.GetInt ("ArmorMAX", 60); }
		
		set {
			PlayerPrefs.SetInt ("ArmorMAX", value);
			PlayerPrefs.Save();
		}
	}
	//************************BOOSTER************************
	public static int GetBoostAmount(BoostEnum boost) {
		int a = 0;
		a=PlayerPrefs.GetInt (("Boost" + boost.ToString ()) + "Amount", 0);
		return a;
	}

	public static void SetBoostAmount(BoostEnum boost, int amount) {
		// A stored -1 is left untouched by this setter; AddBoostAmount has no such check.
		if(PlayerPrefs.GetInt (("Boost" + boost.ToString ()) + "Amount", 0)!=-1){
			PlayerPrefs.SetInt (("Boost" + boost.ToString ()) + "Amount", amount);
			PlayerPrefs.Save();
		}
	}
	
	public static void AddBoostAmount(BoostEnum boost, int amount) {
		int a = 0;
		a=PlayerPrefs.GetInt (("Boost" + boost.ToString ()) + "Amount", 0);
		a+=amount;
		PlayerPrefs.SetInt (("Boost" + boost.ToString ()) + "Amount", a);
		PlayerPrefs.Save();
	}

	//************************ITEMCOUNT************************
	public static int Grenade {
		get { return PlayerPrefs.GetInt ("Grenade", 5); }
		set {
			PlayerPrefs.SetInt ("Grenade", value);
			PlayerPrefs.Save();
		}
	}
	
	public static int Medkit {
		get { return PlayerPrefs.GetInt ("Medkit", 5); }
		set {
			PlayerPrefs.SetInt ("Medkit", value);
			PlayerPrefs.Save();
		}
	}

	public static int ZombieKilledToday {
		get {
			// The day is compared as the string of today's local date, so the first read or write
			// on a new day zeroes the count before using it.
			if(PlayerPrefs.GetString("LastClean",string.Empty) != System.DateTime.Now.Date.ToString())
			{
				PlayerPrefs.SetInt("GetZombieKilledToday",0);
				PlayerPrefs.SetString("LastClean",System.DateTime.Now.Date.ToString());
				PlayerPrefs.Save();
			}
			return PlayerPrefs.GetInt ("GetZombieKilledToday", 0);
		}

		set {
			if(PlayerPrefs.GetString("LastClean",string.Empty) != System.DateTime.Now.Date.ToString())
			{
				PlayerPrefs.SetInt("GetZombieKilledToday",0);
				PlayerPrefs.SetString("LastClean",System.DateTime.Now.Date.ToString());
				PlayerPrefs.Save();
			}
			PlayerPrefs.SetInt ("GetZombieKilledToday", value);
			PlayerPrefs.Save();
		}
	}

	

	/// <summary>
	/// Called from MenuController.Start, which deletes all PlayerPrefs while TutorialDone is unset;
	/// FirstRun goes with them, so the grant below runs again on such starts.
	/// </summary>
	public static void Init()
	{
		// Starting currency and the pistol are given only once, guarded by the FirstRun flag.
		if (PlayerPrefs.GetInt ("FirstRun", 0) != 1) {
			PlayerPrefs.SetInt ("FirstRun", 1);
			PlayerPrefs.Save();
			GunData.GunBuy(1);
			Unibiller.CreditBalance (CurrencyEnum.NormalCoins.ToString (), 4500 );
			Unibiller.CreditBalance (CurrencyEnum.GoldCoins.ToString (), 10);
		}
	}
}
