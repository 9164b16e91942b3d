/*
 * Runs the mercenary panel: InitMercenary fills each Mercenary entry's ID and stats from
 * MercenaryData at its stored upgrade level, and UpdateMercenary redraws the portraits, prices, 3D
 * model and action buttons for the focused mercenary. The focused enum value is cast to an index
 * into mercenarys, so that array's order must match the enum and the Models array. Unlock, gold
 * unlock and upgrade each check a coin balance and open a confirm popup. On confirmation they
 * debit the cost cached by the last UpdateMercenary, persist the change and redraw.
 */
using UnityEngine;

public class MercenaryController : MonoBehaviour,IPane {
 
 public MenuController menuController; 
 public GameObject RightBook;
 
 public MecenaryDesc mercenaryDesc;
 public MercenaryPhoto Mercenary1;
 public MercenaryPhoto Mercenary2;
 public MercenaryPhoto Mercenary3;
 public MercenaryPhoto Mercenary4;
 public MercenaryPhoto Mercenary5;
 
 public GameObject MercenaryLocked;
 public GameObject ButtonUnlock;
 public GameObject ButtonUpgrade;
 public GameObject ButtonHire;
 public GameObject ButtonFree;
 public GameObject ButtonGoldUnlock;
 public GameObject EqMerc;

 public TextMesh UnlockPrice;
 public TextMesh UpgradePrice;
 public TextMesh GoldUnlockPrice;
 public TextMesh UnlockLv;
 
 public AudioSource ShowHideAudio;
 
 /// <summary>
 /// Cast to int, this indexes mercenarys and picks the highlighted portrait and model; SetFocus
 /// changes it.
 /// </summary>
 MercenaryEnum MercenaryFocus;
 MercenaryEnum Choosen;
 public Mercenary[] mercenarys; 
 
 public GameObject Fade;
 public GameObject Model;
 public GameObject[] Models;
 
 /// <summary>
 /// Prices cached by UpdateMercenary and reused by the confirm callbacks, so they refer to the
 /// mercenary focused at the last redraw.
 /// </summary>
 int MercenaryUpgradeCost = 0;
 int MercenaryUnlockCost = 0;
 int MercenaryGoldUnlockCost = 0;
  
 /// <summary>
 /// Slides the right book to its adjusted on-screen position over one second and shows model and
 /// fade; Init runs before UpdateMercenary so the description gets current stats.
 /// </summary>
 public float Show() {
  ShowHideAudio.Play();
  iTween.MoveTo(RightBook, iTween.Hash("position",UIFloatingElement.AdjustPosition(new Vector3(0,0,0),UIFloatingElement.UIFloatSide.Right,UIFloatingElement.UIFloatType.Relative),"time",1.0f));
  Model.SetActive(true);
  Fade.SetActive(true);
  Init();
  
  UpdateMercenary();
  return 0;//0 means instance distroy
 }
 
 /// <summary>
 /// Model and fade go off at once, while the book slides to an x of 760 after adjustment.
 /// </summary>
 public float Hide() {
  ShowHideAudio.Play();
  iTween.MoveTo(RightBook, iTween.Hash("position",UIFloatingElement.AdjustPosition(new Vector3(760,0,0),UIFloatingElement.UIFloatSide.Right,UIFloatingElement.UIFloatType.Relative),"time",1.0f));
  Model.SetActive(false);
  Fade.SetActive(false);
  return 0;
 }
 
 // Use this for initialization
 public void Init () {
  InitMercenary();
 }
 
 /// <summary>
 /// Compares the silver balance with the cached unlock price; the debit happens only in
 /// UnlockMercenaryConfirm, if the popup is confirmed.
 /// </summary>
 public void UnlockMercenary() {
  if(Unibiller.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString()) >= MercenaryUnlockCost) {
   menuController.popupController.ShowBuyItemNormalPopup(MercenaryUnlockCost,UnlockMercenaryConfirm,null,"Are you sure you want to \n unlock?");
  } else {
   menuController.popupController.ShowBuyItemNoEnoughtNormalPopup(MercenaryUnlockCost,menuController.popupController.GoToShop,null,"You don't have enough silver!");
  }
 }
 
 void UnlockMercenaryConfirm() {
  Unibiller.DebitBalance(CurrencyEnum.NormalCoins.ToString(),MercenaryUnlockCost);
  MercenaryData.MercenaryBuy(mercenarys[(int)MercenaryFocus].ID);
  
  UpdateMercenary();
  menuController.upperBarcontroller.UpdateStats();
  
  // Shows the equip prompt for the new mercenary and sets the back action to close it;
  // HireMercenary clears both.
  EqMerc.SetActive(true);
  Global.BackAction = ()=>{
   EqMerc.SetActive(false);
   
  };
 }
 
 public void UpgradeMercenary(){
  if(Unibiller.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString()) >= MercenaryUpgradeCost) {
   menuController.popupController.ShowBuyItemNormalPopup(MercenaryUpgradeCost,UpgradeMercenaryConfirm,null,"Are you sure you want to \n upgrade?");
  } else {
   menuController.popupController.ShowBuyItemNoEnoughtNormalPopup(MercenaryUpgradeCost,menuController.popupController.GoToShop,null,"You don't have enough silver!");
  }
 }
 
 void UpgradeMercenaryConfirm() {
  Unibiller.DebitBalance(CurrencyEnum.NormalCoins.ToString(),MercenaryUpgradeCost);
  // Raises the stored upgrade level by one; InitMercenary must run before UpdateMercenary so the
  // description shows stats for the new level.
  MercenaryData.SetMercenaryUpgradeLv(mercenarys[(int)MercenaryFocus].ID,MercenaryData.GetMercenaryUpgradeLv(mercenarys[(int)MercenaryFocus].ID)+1);
  InitMercenary();
  UpdateMercenary();
  menuController.upperBarcontroller.UpdateStats();
 }
 
 public void HireMercenary() {
  MercenaryData.MercenaryHire(mercenarys[(int)MercenaryFocus].ID);
  EqMerc.SetActive(false);
  Global.BackAction = null;
  UpdateMercenary();
 }
 
 public void FreeMercenary() {
  // Hiring ID 0 matches no mercenary, since IDs start at 1, so none shows as hired and every
  // bought one offers Hire.
  MercenaryData.MercenaryHire(0);
  UpdateMercenary();
 }
 
 public void GoldUnlockMercenary() {
  if(Unibiller.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()) >= MercenaryGoldUnlockCost) {
   menuController.popupController.ShowBuyItemGoldPopup(MercenaryGoldUnlockCost,GoldUnlockMercenaryConfirm,(System.Action)null,"Are you sure you want to \n unlock?");
  } else {
   menuController.popupController.ShowBuyItemNoEnoughtGoldPopup(MercenaryGoldUnlockCost,menuController.popupController.GoToShop,(System.Action)null,"You don't have enough gold!");
  }
 }
 
 void GoldUnlockMercenaryConfirm() {
  Unibiller.DebitBalance(CurrencyEnum.GoldCoins.ToString(),MercenaryGoldUnlockCost);
  MercenaryData.MercenaryBuy(mercenarys[(int)MercenaryFocus].ID);
  
  UpdateMercenary();
  menuController.upperBarcontroller.UpdateStats();
  
  EqMerc.SetActive(true);
  Global.BackAction = ()=>{
   EqMerc.SetActive(false);
  };
 }
 
 //set mercenary selected and update the right book
 public void SetFocus(MercenaryEnum focus) {
  MercenaryFocus = focus;
  UpdateMercenary();
 }
 
 /// <summary>
 /// All five portraits are dimmed to half alpha first; only the focused one is restored to full
 /// alpha at the end.
 /// </summary>
 void UpdateMercenary() {
  
  Mercenary1.MercenaryPlaceHolder.renderer.material.color = new Color(1.0f,1.0f,1.0f,0.5f);
  Mercenary2.MercenaryPlaceHolder.renderer.material.color = new Color(1.0f,1.0f,1.0f,0.5f);
  Mercenary3.MercenaryPlaceHolder.renderer.material.color = new Color(1.0f,1.0f,1.0f,0.5f);
  Mercenary4.MercenaryPlaceHolder.renderer.material.color = new Color(1.0f,1.0f,1.0f,0.5f);
  Mercenary5.MercenaryPlaceHolder.renderer.material.color = new Color(1.0f,1.0f,1.0f,0.5f);
  
  // Locks are only hidden here, never shown again.
  if(MercenaryData.MercenaryIsBought(1)) {
   Mercenary1.Lock.SetActive(false);
  }
  
  if(MercenaryData.MercenaryIsBought(2)) {
   Mercenary2.Lock.SetActive(false);
  }
  
  if(MercenaryData.MercenaryIsBought(3)) {
   Mercenary3.Lock.SetActive(false);
  }
  
  if(MercenaryData.MercenaryIsBought(4)) {
   Mercenary4.Lock.SetActive(false);
  }

  if(MercenaryData.MercenaryIsBought(5)) {
   Mercenary5.Lock.SetActive(false);
  }
  
  mercenaryDesc.SetStats(mercenarys[(int)MercenaryFocus]);
  
  // Unlock price is the cost at level 0 and upgrade price the cost one level above the current
  // one: at upgrade level 2 it is the level 3 cost.
  MercenaryUnlockCost = MercenaryData.GetMercenaryCost(mercenarys[(int)MercenaryFocus].ID,0);
  MercenaryGoldUnlockCost = MercenaryData.GetMercenaryGoldUnlock(mercenarys[(int)MercenaryFocus].ID);
  MercenaryUpgradeCost = MercenaryData.GetMercenaryCost(mercenarys[(int)MercenaryFocus].ID,MercenaryData.GetMercenaryUpgradeLv(mercenarys[(int)MercenaryFocus].ID)+1);
  
  UnlockPrice.text = MercenaryUnlockCost.ToString();
  UnlockLv.text = "at Lv. "+MercenaryData.GetMercenaryLevelLock(mercenarys[(int)MercenaryFocus].ID);
  GoldUnlockPrice.text = MercenaryGoldUnlockCost.ToString();
  UpgradePrice.text = MercenaryUpgradeCost.ToString();
  
  //hide button unlock/upgrade/equipped/choose
  
  if(Global.Lvl < 5) {
   MercenaryLocked.SetActive(true);
   mercenaryDesc.gameObject.SetActive(false);
    
   ButtonHire.SetActive(false);
   ButtonFree.SetActive(false);
   ButtonUpgrade.SetActive(false);
   ButtonUnlock.SetActive(false);
   ButtonGoldUnlock.SetActive(false);
   ButtonFree.SetActive(false);
   
  } else {
   MercenaryLocked.SetActive(false);
   mercenaryDesc.gameObject.SetActive(true);
   
   ButtonFree.SetActive(false);
   
   // A bought mercenary offers Free if it is the hired one and Hire otherwise, plus Upgrade while
   // its level is under 5.
   if(MercenaryData.MercenaryIsBought(mercenarys[(int)MercenaryFocus].ID)) {
    
    if(MercenaryData.MercenaryHired() == mercenarys[(int)MercenaryFocus].ID) {
     //sudah dipake
     ButtonHire.SetActive(false);
     ButtonFree.SetActive(true);
    } else {
     //belum dipake, available for hire
     ButtonHire.SetActive(true);
     ButtonFree.SetActive(false);
    }
    
    if(MercenaryData.GetMercenaryUpgradeLv(mercenarys[(int)MercenaryFocus].ID) < 5) {
     //upgrade
     ButtonUpgrade.SetActive(true);
    } else {
     //sudah level max
     ButtonUpgrade.SetActive(false);
    }
    ButtonUnlock.SetActive(false);
    ButtonGoldUnlock.SetActive(false);
    
   } else {//belum dibeli
    ButtonFree.SetActive(false);
    ButtonHire.SetActive(false);
    ButtonUpgrade.SetActive(false);
    
    //harga normal
    if(MercenaryData.GetMercenaryLevelLock(mercenarys[(int)MercenaryFocus].ID) > Global.Lvl) {
     ButtonUnlock.SetActive(false);
     ButtonGoldUnlock.SetActive(true);
    } else {
     ButtonUnlock.SetActive(true);
     ButtonGoldUnlock.SetActive(false);
    }
   }
  }
  
  // Every model is turned off so only the focused one stays visible; Models[0] to Models[4] go
  // with MERCENARY1 to MERCENARY5.
  for(int a=0;a<Models.Length;a++) {
   Models[a].SetActive(false);
  }
  
  switch(MercenaryFocus) {
   case MercenaryEnum.MERCENARY1:
   {
    Mercenary1.MercenaryPlaceHolder.renderer.material.color = new Color(1.0f,1.0f,1.0f,1.0f);
    Models[0].SetActive(true);
    break;
   }
   case MercenaryEnum.MERCENARY2:
   {
    Mercenary2.MercenaryPlaceHolder.renderer.material.color = new Color(1.0f,1.0f,1.0f,1.0f);
    Models[1].SetActive(true);
    break;
   }
   case MercenaryEnum.MERCENARY3:
   {
    Mercenary3.MercenaryPlaceHolder.renderer.material.color = new Color(1.0f,1.0f,1.0f,1.0f);
    Models[2].SetActive(true);
    break;
   }
   case MercenaryEnum.MERCENARY4:
   {
    Mercenary4.MercenaryPlaceHolder.renderer.material.color = new Color(1.0f,1.0f,1.0f,1.0f);
    Models[3].SetActive(true);
    break;
   }
   case MercenaryEnum.MERCENARY5:
   {
    Mercenary5.MercenaryPlaceHolder.renderer.material.color = new Color(1.0f,1.0f,1.0f,1.0f);
    Models[4].SetActive(true);
    break;
   }
  }
 }
 
 /// <summary>
 /// ID is the array position plus one, so mercenarys[0] is ID 1; each stat is read from
 /// MercenaryData for that ID at its current upgrade level.
 /// </summary>
 void InitMercenary() {
  for(int a=0;a<mercenarys.Length;a++) {
   mercenarys[a].ID = a+1;
   mercenarys[a].Upgrade = MercenaryData.GetMercenaryUpgradeLv(a+1);
   
   mercenarys[a].survive = MercenaryData.GetSurvive(mercenarys[a].ID,mercenarys[a].Upgrade);
   mercenarys[a].headshots = MercenaryData.GetHeadShot(mercenarys[a].ID,mercenarys[a].Upgrade);
   mercenarys[a].proficiency = MercenaryData.GetProfiency(mercenarys[a].ID,mercenarys[a].Upgrade);
   mercenarys[a].damage = MercenaryData.GetDamage(mercenarys[a].ID,mercenarys[a].Upgrade);
   mercenarys[a].frate = MercenaryData.GetFRate(mercenarys[a].ID,mercenarys[a].Upgrade);
  }
 }
}

/// <summary>
/// Serializable so Unity stores an array of these on the controller in the inspector; InitMercenary
/// overwrites ID, Upgrade and the five stat fields at run time.
/// </summary>
[System.Serializable]
public class Mercenary {
 public string Name;
 public string Desc;
 public int ID;
 public int Upgrade;
 public int proficiency;
 public int headshots;
 public int survive;
 public int damage;
 public int frate;
 public int skill;
 public MercenaryEnumSkill mercenaryenumskill;
}
