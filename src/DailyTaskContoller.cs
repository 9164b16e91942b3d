/*
 * Drives a daily-task panel with three rows: two zombie-kill goals whose targets and coin rewards
 * depend on the DailyTask1DayFinish preference, and an offer-wall task driven by the
 * DoneTaskForDailyTask preference. Init fills each row from Global.ZombieKilledToday and the claim
 * dates stored under Daily1 and Daily2. ButtonDailyTaskClicked credits coins, stamps the claim
 * date, then reruns Init and recomputes ShowDailyTask.ShowNewIco. Show and Hide slide the Book
 * object in and out and toggle the fade overlay.
 */
using UnityEngine;
using System;

public class DailyTaskContoller : MonoBehaviour, IClickable, IPane {
 public MenuController menuController; 
 public UpperBarcontroller upperBarcontroller;
 
 public DailyTask dailyTask1;
 public DailyTask dailyTask2;
 public DailyTask dailyTask3;
 
 public AudioSource ShowHideSound;
 public GameObject Book;
 
 public GameObject Fade;
 public SharePopupMenu sharePopupMenu;
 
 /// <summary>
 /// Clicking this pane closes whichever menu the menu controller has open; the return value is
 /// always 0.
 /// </summary>
 public float Clicked() {
  menuController.HideCurrent();
  return 0;
 }
 
 // Use this for initialization
 void Start () {
  Init();
 }
 
 // Update is called once per frame
 void Update () {
 
 }
 
 /// <summary>
 /// Turns the collider back on so the pane takes clicks, and reruns Init so progress reflects kills
 /// made since the last opening.
 /// </summary>
 public float Show() {
  collider.enabled = true;
  Fade.SetActive(true);
  iTween.MoveTo(Book, iTween.Hash("position",new Vector3(0,0,0),"time",1.0f));
  ShowHideSound.Play();
  
  Init();
  return 1;//0 means instance distroy
 }
 
 /// <summary>
 /// The collider goes off at once so clicks stop during the slide, and FadeOff is delayed by the
 /// same one second as the tween, so the overlay stays until Book reaches y -845.
 /// </summary>
 public float Hide() {
  collider.enabled = false;
  ShowHideSound.Play();
  iTween.MoveTo(Book, iTween.Hash("position",new Vector3(0,-845,0),"time",1.0f));
  Invoke("FadeOff",1.0f);
  
  return 1;
 }
 
 /// <summary>
 /// Same slide-out as Hide, but the collider is left as it is.
 /// </summary>
 public void Hide2() {
  
  ShowHideSound.Play();
  iTween.MoveTo(Book, iTween.Hash("position",new Vector3(0,-845,0),"time",1.0f));
  Invoke("FadeOff",1.0f);
  
 }
 
 void FadeOff() {
  Fade.SetActive(false);
 }
 
 /// <summary>
 /// The DailyTask1DayFinish flag picks the tier: 0 gives 100 and 300 kills for 1000 and 2500 coins,
 /// any other value gives 300 and 1000 kills for 2500 and 5000. Below target a row shows a
 /// percentage; at target it shows the check if claimed today, else the Reward button.
 /// </summary>
 public void Init() {
  
  if(PlayerPrefs.GetInt("DailyTask1DayFinish",0) == 0) {
   dailyTask1.Name.text = "KILL 100 ZOMBIES";
   dailyTask1.Reward.text = "x1000";
   
   if(Global.ZombieKilledToday < 100) {
    dailyTask1.Progress.gameObject.SetActive(true);
    dailyTask1.Button.SetActive(false);
    dailyTask1.Check.SetActive(false);
    // Example: 45 kills gives 45 / 100 = 0.45, times 100 is 45, shown as 45%; against 300 it is
    // 15%. The int cast truncates, so 99.9 shows as 99.
    dailyTask1.Progress.text = ((int)((((float)Global.ZombieKilledToday/100.0f))*100.0f)).ToString()+"%";
   } else {
    dailyTask1.Progress.gameObject.SetActive(false);
    if(Daily1RewardStatus()) {
     dailyTask1.Check.SetActive(true);
     dailyTask1.Button.SetActive(false);
    } else {
     dailyTask1.Check.SetActive(false);
     dailyTask1.Button.SetActive(true);
     dailyTask1.ButtonText.text = "Reward";
    }
   }
   
   dailyTask2.Name.text = "KILL 300 ZOMBIES";
   dailyTask2.Reward.text = "x2500";
   
   if(Global.ZombieKilledToday < 300) {
    dailyTask2.Progress.gameObject.SetActive(true);
    dailyTask2.Button.SetActive(false);
    dailyTask2.Check.SetActive(false);
    dailyTask2.Progress.text = ((int)((((float)Global.ZombieKilledToday/300.0f))*100.0f)).ToString()+"%";
   }  else {
    dailyTask2.Progress.gameObject.SetActive(false);
    if(Daily2RewardStatus()) {
     dailyTask2.Check.SetActive(true);
     dailyTask2.Button.SetActive(false);
    } else {
     dailyTask2.Check.SetActive(false);
     dailyTask2.Button.SetActive(true);
     dailyTask2.ButtonText.text = "Reward";
    }
   }
   
   
  } else {
   
   dailyTask1.Name.text = "KILL 300 ZOMBIES";
   dailyTask1.Reward.text = "x2500";
   if(Global.ZombieKilledToday < 300) {
    //progress
    dailyTask1.Progress.gameObject.SetActive(true);
    dailyTask1.Button.SetActive(false);
    dailyTask1.Check.SetActive(false);
    dailyTask1.Progress.text = ((int)((((float)Global.ZombieKilledToday/300.0f))*100.0f)).ToString()+"%";
   } else {
    dailyTask1.Progress.gameObject.SetActive(false);
    if(Daily1RewardStatus()) {
     dailyTask1.Check.SetActive(true);
     dailyTask1.Button.SetActive(false);
    } else {
     dailyTask1.Check.SetActive(false);
     dailyTask1.Button.SetActive(true);
     dailyTask1.ButtonText.text = "Reward";
    }
   }
   
   dailyTask2.Name.text = "KILL 1000 ZOMBIES";
   dailyTask2.Reward.text = "x5000";
   
   if(Global.ZombieKilledToday < 1000) {
    dailyTask2.Progress.gameObject.SetActive(true);
    dailyTask2.Button.SetActive(false);
    dailyTask2.Check.SetActive(false);
    dailyTask2.Progress.text = ((int)((((float)Global.ZombieKilledToday/1000.0f))*100.0f)).ToString()+"%";
   }  else {
    dailyTask2.Progress.gameObject.SetActive(false);
    if(Daily2RewardStatus()) {
     dailyTask2.Check.SetActive(true);
     dailyTask2.Button.SetActive(false);
    } else {
     dailyTask2.Check.SetActive(false);
     dailyTask2.Button.SetActive(true);
     dailyTask2.ButtonText.text = "Reward";
    }
   }
   
  }
  
  dailyTask3.Name.text = "FINISH A TASK\nON OFFER WALL ";
  dailyTask3.Reward.text = "x5000";
  
  // The offer-wall row always shows its button and never the check; only the label changes, Go
  // until the flag is set, then Reward.
  if(PlayerPrefs.GetInt("DoneTaskForDailyTask",0) == 0) {
    dailyTask3.Progress.gameObject.SetActive(false);
    dailyTask3.Button.SetActive(true);
    dailyTask3.Check.SetActive(false);
    dailyTask3.ButtonText.text = "Go";
  } else {
    dailyTask3.Progress.gameObject.SetActive(false);
    dailyTask3.Button.SetActive(true);
    dailyTask3.Check.SetActive(false);
    dailyTask3.ButtonText.text = "Reward";
  }
  
 }
 
 /// <summary>
 /// ID is the row number 1 to 3. Rows 1 and 2 credit the amount for the current tier, matching the
 /// labels Init set, and record today's date so Init then shows the check.
 /// </summary>
 public void ButtonDailyTaskClicked(int ID) {
  
  switch(ID) {
   case 1:
   {
    if(PlayerPrefs.GetInt("DailyTask1DayFinish",0) == 0) {
     Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(),1000);
    } else {
     Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(),2500);
    }
    Daily1RewardTaken();
    break;
   }
   case 2:
   {
    if(PlayerPrefs.GetInt("DailyTask1DayFinish",0) == 0) {
     Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(),2500);
    } else {
     Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(),5000);
    }
    Daily2RewardTaken();
    
    break;
   }
   case 3:
   {
    // A flag of 1 marks a completed offer; it is reset to 0 and saved right after crediting, so
    // each completion pays 5000 once.
    if(PlayerPrefs.GetInt("DoneTaskForDailyTask",0)==1) {
     Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(),5000);
     menuController.upperBarcontroller.UpdateStats();
     PlayerPrefs.SetInt("DoneTaskForDailyTask",0);
     PlayerPrefs.Save();
    } else {
     if(Device.IsConnected()) {
      menuController.popupController.ShowInfoPopup("To get your Gold rewards\n please restart game\n after you complete action.",TapjoyPlugin.ShowOffers);
     } else {
      menuController.popupController.ShowInfoPopup("No internet connection.",null);
     }
    }
    
    break;
   }
  }

  Init();
  upperBarcontroller.UpdateStats();
  
  // The icon is cleared, then set again if any kill goal of the current tier is reached but
  // unclaimed today; the offer-wall row is not checked. Example: flag 0, 350 kills, Daily2
  // unclaimed gives true.
  ShowDailyTask.ShowNewIco = false;
  
  if(PlayerPrefs.GetInt("DailyTask1DayFinish",0) == 0) {
   if(Global.ZombieKilledToday >= 100 && Daily1RewardStatus() == false) {
    ShowDailyTask.ShowNewIco = true;
   } 
   
   if(Global.ZombieKilledToday >= 300 && Daily2RewardStatus() == false) {
    ShowDailyTask.ShowNewIco = true;
   }
   
  } else {
   if(Global.ZombieKilledToday >= 300 && Daily1RewardStatus() == false) {
    ShowDailyTask.ShowNewIco = true;
   }
   
   if(Global.ZombieKilledToday >= 1000 && Daily2RewardStatus() == false) {
    ShowDailyTask.ShowNewIco = true;
   } 
  }
  
 }
 
 
 /// <summary>
 /// The stored string is compared with today's local date in the same ToString form, so a claim
 /// counts only for its own day; a missing key gives false.
 /// </summary>
 public bool Daily1RewardStatus() {
  return PlayerPrefs.GetString("Daily1",string.Empty) == DateTime.Now.Date.ToString();
 }
 
 public bool Daily2RewardStatus() {
  return PlayerPrefs.GetString("Daily2",string.Empty) == DateTime.Now.Date.ToString();
 }
 
 void Daily1RewardTaken() {
  PlayerPrefs.SetString("Daily1",DateTime.Now.Date.ToString());
 }
 
 void Daily2RewardTaken() {
  PlayerPrefs.SetString("Daily2",DateTime.Now.Date.ToString());
 }
}
