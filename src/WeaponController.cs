/*
 * Drives the weapon pane: it shows the focused gun's details and the buttons that apply to it, and
 * it handles the buy, equip, upgrade, ammo and cooldown actions. IDFocus is the gun that every
 * action works on. Most purchases take two steps. A public method compares the Unibiller balance
 * with the price and opens either a confirm popup or a not-enough popup whose OK opens the shop. A
 * private ...Action callback then debits the coins and updates GunData. Almost every step ends in
 * UpdateStats, which rebuilds the visible controls from GunData.
 */
using UnityEngine;

public class WeaponController : MonoBehaviour , IPane
{

public MenuController menuController;
public PopupController popupController;
public GunSwipe gunSwipe;
public GunDesc gunDesc;
public WeaponStatisticsController statisticsController;
public EquipGunController equipGunController;
public UpperBarcontroller upperBarcontroller;
public GameObject UpgradeButton;
public GameObject EquipButton;
public GameObject UnequipButton;
public GameObject AmmoButton;
public GameObject UnlockButton;
public GameObject UnlockGoldButton;
public GameObject LeftBook;
public GameObject RightBook;
public GameObject Equipped;
public GameObject Locked;
public TextMesh UnlockGoldCost;
public TextMesh UnlockCost;
public TextMesh UpgradeCost;
public TextMesh AmmoCost;
public TextMesh Ammo;
public TextMesh Lv;
public AudioSource ShowHideSound;
public GameObject IsPremium;
public CoolDownWeaponButton coolDownWeaponButton;
public GameObject Fade;

/// <summary>
/// Cooldown price that CoolDownWeapon saves and CoolDownWeaponAction reads later from the popup, so
/// CoolDownWeapon has to run first.
/// </summary>
private float money;

	/// <summary>
	/// The gun the pane shows. Every GunData call in this class uses it.
	/// </summary>
	public int IDFocus=1;

	public void GoToWeapon(int ID)
	{
	IDFocus=ID;


	gunSwipe.SetFocus(ID);

	menuController.ShowWeaponPane();
	}

	public void UpdateDesc(int ID,Sprite sprite)
	{
	gunDesc.UpdateDesc(ID,sprite);
	IDFocus=ID;
	UpdateStats();
	}

	public void UpdateStats()
	{
		upperBarcontroller.UpdateStats();
	statisticsController.SetStats(IDFocus);
	gunDesc.UpdateStars(IDFocus);


	// Everything is switched off first, and the branches below turn on only the controls that
	// apply.
	UnlockGoldButton.SetActive(false);
	EquipButton.SetActive(false);
	UnequipButton.SetActive(false);
	UpgradeButton.SetActive(false);
	UnlockButton.SetActive(false);
	AmmoButton.SetActive(false);
	Locked.SetActive(false);
	Equipped.SetActive(false);

	IsPremium.SetActive(GunData.GunIsPremium(IDFocus));

	coolDownWeaponButton.UpdateCoolDown();

		// A gun that is level-locked and not owned offers only the gold unlock. For example, at
		// player level 3 with a lock level of 5 the gun shows Locked and the gold button. At level
		// 5 it shows the normal unlock button instead.
		if(Global.Lvl<GunData.GetGunLevelLock(IDFocus) && GunData.GunIsBought(IDFocus)==false)
		{
			UnlockGoldButton.SetActive(true);
			Locked.SetActive(true);
		}
		else
		{

			if(GunData.GunIsBought(IDFocus))
			{
				// An owned gun counts as equipped when it is the primary, or when it is the
				// secondary and the secondary slot is unlocked. Otherwise the Equip button shows.
				if(GunData.GetPrimaryWeapon()==IDFocus)
				{
					Equipped.SetActive(true);
					UnequipButton.SetActive(true);
				}
				else if(GunData.GetSecondaryWeapon()==IDFocus && GunData.SecondaryGunIsUnlocked())
				{
					Equipped.SetActive(true);
					UnequipButton.SetActive(true);
				}	
				else
				{
					EquipButton.SetActive(true);
				}


				//Upgrade
				if(GunData.GetGunUpgradeLv(IDFocus)<GunData.GetGunUpgradeCount(IDFocus))
				{
					UpgradeButton.SetActive(true);

				}
				AmmoButton.SetActive(true);
			}
			else
			{
				UnlockButton.SetActive(true);
				Locked.SetActive(true);
			}
		}

		Ammo.text= GunData.GetGunAmmo(IDFocus).ToString();
		Lv.text="at Lv. "+GunData.GetGunLevelLock(IDFocus).ToString();
		// Shows the price of the next level, so a gun at level 2 shows cost index 3. Index 0, used
		// below, is the unlock price.
		UpgradeCost.text= GunData.GetGunCost(IDFocus,GunData.GetGunUpgradeLv(IDFocus)+1).ToString();
		UnlockGoldCost.text= GunData.GetGunGoldUnlock(IDFocus).ToString();
		UnlockCost.text= GunData.GetGunCost(IDFocus,0).ToString();
		AmmoCost.text= GunData.GetGunAmmmoCost(IDFocus).ToString();

		gunSwipe.UpdateData();
	}

	/// <summary>
	/// Hides the equip view each time the pane opens. During the tutorial, opening the pane moves
	/// the tutorial to page 2.
	/// </summary>
	public float Show()
	{
		ShowHideSound.Play();
		equipGunController.gameObject.SetActive(false);
		iTween.MoveTo(LeftBook,iTween.Hash("position",UIFloatingElement.AdjustPosition(new Vector3(-280,0,0),UIFloatingElement.UIFloatSide.Left,UIFloatingElement.UIFloatType.Relative),"time",1.0f));
		iTween.MoveTo(RightBook,iTween.Hash("position",UIFloatingElement.AdjustPosition(new Vector3(83,70,0),UIFloatingElement.UIFloatSide.Right,UIFloatingElement.UIFloatType.Relative),"time",1.0f));
		Fade.SetActive(true);
		if(MenuController.IsTutorial)
		MenuController.TutorialPage=2;
		return 1;
	}

	public float Hide()
	{
		ShowHideSound.Play();
		iTween.MoveTo(LeftBook,iTween.Hash("position",UIFloatingElement.AdjustPosition(new Vector3(-530,0,0),UIFloatingElement.UIFloatSide.Left,UIFloatingElement.UIFloatType.Relative),"time",1.0f));
		iTween.MoveTo(RightBook,iTween.Hash("position",UIFloatingElement.AdjustPosition(new Vector3(890,70,0),UIFloatingElement.UIFloatSide.Right,UIFloatingElement.UIFloatType.Relative),"time",1.0f));
		Fade.SetActive(false);
		return 1;
	}

	public void UpgradeWeapon()
	{
	
		if(Unibiller.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString())>= GunData.GetGunCost(IDFocus,GunData.GetGunUpgradeLv(IDFocus)+1))
		{
		popupController.ShowBuyItemNormalPopup(GunData.GetGunCost(IDFocus,GunData.GetGunUpgradeLv(IDFocus)+1),UpgradeWeaponAction,()=>{},"Are you sure you want to upgrade?");
		}
		else
		{
		popupController.ShowBuyItemNoEnoughtNormalPopup(GunData.GetGunCost(IDFocus,GunData.GetGunUpgradeLv(IDFocus)+1),(()=>{menuController.ShowShop();}),()=>{},"You don't have enough silver!");
		}
		UpdateStats();
	}

	void UpgradeWeaponAction()
	{
		// The debit comes before the level increment, so the price read here is still the
		// next-level price that the popup showed.
		Unibiller.DebitBalance(CurrencyEnum.NormalCoins.ToString(),GunData.GetGunCost(IDFocus,GunData.GetGunUpgradeLv(IDFocus)+1));
		GunData.SetGunUpgradeLv(IDFocus, GunData.GetGunUpgradeLv(IDFocus)+1);
		UpdateStats();
	}

	public void EquipWeapon()
	{
	equipGunController.gameObject.SetActive(true);
	equipGunController.UpdateView();
	UpdateStats();

		// Back hides the equip view and then clears itself, so a second Back press does nothing
		// here.
		Global.BackAction=()=>{
			equipGunController.gameObject.SetActive(false);
			Global.BackAction=null;
		};
	}

	public void UnequipWeapon()
	{
		// Checks both slots, and each slot holding this gun is set to 0.
		if(GunData.GetPrimaryWeapon()==IDFocus)
		{
		GunData.SetPrimaryWeapon(0);		
		}

		if(GunData.GetSecondaryWeapon()==IDFocus)
		{
		GunData.SetSecondaryWeapon(0);
		}
		UpdateStats();
	}

	public void AmmoWeapon()
	{

		// Ammo is bought at once, with no confirm popup.
		if(Unibiller.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString())>= GunData.GetGunAmmmoCost(IDFocus))
		{
			 
			Unibiller.DebitBalance(CurrencyEnum.NormalCoins.ToString(),GunData.GetGunAmmmoCost(IDFocus));
		GunData.BuyCS(IDFocus);
		UpdateStats();
		}
		else
		{
			popupController.ShowBuyItemNoEnoughtNormalPopup(GunData.GetGunAmmmoCost(IDFocus),(()=>{menuController.ShowShop();}),()=>{},"You don't have enough silver!");
		
		}
		UpdateStats();
	}

	public void UnlockWeapon()
	{
		if(Unibiller.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString())>= GunData.GetGunCost(IDFocus,GunData.GetGunUpgradeLv(IDFocus)))
		{
		popupController.ShowBuyItemNormalPopup(GunData.GetGunCost(IDFocus,0),UnlockWeaponAction,()=>{},"Are you sure you want to buy?");
		}
		else
		{
		popupController.ShowBuyItemNoEnoughtNormalPopup(GunData.GetGunCost(IDFocus,0),(()=>{menuController.ShowShop();}),()=>{},"You don't have enough silver!");
		}	

		UpdateStats();
	}

	void UnlockWeaponAction()
	{
	GunData.GunBuy(IDFocus);
	Unibiller.DebitBalance(CurrencyEnum.NormalCoins.ToString(),GunData.GetGunCost(IDFocus,GunData.GetGunUpgradeLv(IDFocus)));
	UpdateStats();

		// During the tutorial the equip view does not open after a purchase.
		if(MenuController.IsTutorial==false)
			EquipWeapon();
	}

	public void UnlockGoldWeapon()
	{
		if(Unibiller.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString())>= GunData.GetGunGoldUnlock(IDFocus))
		{
		popupController.ShowBuyItemGoldPopup(GunData.GetGunGoldUnlock(IDFocus),UnlockGoldWeaponAction,()=>{},"Are you sure you want to buy?");
		}
		else
		{
		popupController.ShowBuyItemNoEnoughtGoldPopup(GunData.GetGunGoldUnlock(IDFocus),(()=>{menuController.ShowShop();}),()=>{},"You don't have enough gold!");
		}
	
	}

	void UnlockGoldWeaponAction()
	{
		GunData.GunBuy(IDFocus);
		Unibiller.DebitBalance(CurrencyEnum.GoldCoins.ToString(),GunData.GetGunGoldUnlock(IDFocus));
		UpdateStats();
		// A gold unlock opens the equip view whether or not the tutorial runs.
		EquipWeapon();
	}

	public void CoolDownWeapon()
	{
		money=0;
		// Cooldown is offered only at half heat or more. For example, 30 of 60 gives 0.5 and opens
		// a popup, while 29 of 60 does nothing. Multiplying by 1.0f makes the division
		// floating-point.
		if((GunData.GetGunOVERHEATED(IDFocus)*1.0f)/(GunData.GetGunOVERHEAT(IDFocus,0)*1.0f)>=0.5f)
		{
			money=GunData.GetGunOVERHEATCost(IDFocus,0);

			if(Unibiller.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString())>= (int)money)
			{
				popupController.ShowBuyItemNormalPopup((int)money,CoolDownWeaponAction,()=>{},"Are you sure\n you want to cool down?");
			}
			else
			{
				popupController.ShowBuyItemNoEnoughtNormalPopup((int)money,(()=>{menuController.ShowShop();}),()=>{},"You don't have enough silver!");
			}
		
		}
	
	}

	void CoolDownWeaponAction()
	{
		Unibiller.DebitBalance(CurrencyEnum.NormalCoins.ToString(),(int)money);
		// Heat goes back to 0 only after payment.
		GunData.SetGunOVERHEATED(IDFocus,0);

		UpdateStats();
	}

}
