/*
 * Runs the shop pane: it slides two book panels in and out, switches between the bank, boosts and
 * items tabs, and grants a one-time first-purchase bonus. Show either brings in the bonus panel
 * first or slides the books in, and both paths open the bank tab. The bonus panel comes first only
 * when the static ShowFPB flag is set, this instance has not shown it and the bonus is still
 * unclaimed. SwitchMenu stores the tab, and ShopUpdate hides every menu before it enables one and
 * enlarges its icon. From Start until OnDestroy, each completed purchase refreshes the stats,
 * boost and item counts.
 */
using UnityEngine;

public class ShopController : MonoBehaviour, IPane
{

    /// <summary>
    /// Set elsewhere. Show reads it and clears it, so the bonus panel appears at most once each
    /// time the flag is raised.
    /// </summary>
    public static bool ShowFPB = false;


	public MenuController menuController;
	public GameObject LeftBook;
	public GameObject RightBook;
	public ShopEnum Shopenum;
	public GameObject ItemIco;
	public GameObject BoostIco;
	public GameObject BankIco;
	public GameObject ItemsMenu;
	public GameObject BoostMenu;
	public GameObject BankMenu;
	public BankItemsController bankItemsController;
	public BoostItemController boostItemController;
	public ShopItemController shopItemController;
	public GameObject Fade;



	public GameObject FirstPurchaseBonus;
	/// <summary>
	/// Guard for this instance, so it shows the bonus panel only once in its lifetime even if
	/// ShowFPB is set again.
	/// </summary>
	private bool FirstPurchaseBonusShow = false;
	public AudioSource ShowHideSound;

	void Start()
	{
		// Subscribed for the object's lifetime; OnDestroy takes it off.
		Unibiller.onPurchaseComplete+=FirstPurchaseBonusReward;
	}

	void OnDestroy()
	{
		Unibiller.onPurchaseComplete-=FirstPurchaseBonusReward;
	}


	/// <summary>
	/// Runs for any purchased item. The flag is set before the grant, so the bonus goes out only
	/// once.
	/// </summary>
	void FirstPurchaseBonusReward(PurchasableItem purchasableItem)
	{
		if(Global.FirstPurchaseBonusRewarded==false)
		{
			{
				Global.FirstPurchaseBonusRewarded=true;
				Global.AddBoostAmount(BoostEnum.DOUBLE_FATAL,3);
				Global.AddBoostAmount(BoostEnum.FIRE_RATE_UP,3);
				Global.AddBoostAmount(BoostEnum.POWER_UP,3);
				Global.AddBoostAmount(BoostEnum.DOUBLE_CASH,3);
				Global.AddBoostAmount(BoostEnum.DOUBLE_EXPERIENCE,3);
				Global.Grenade+=5;
				Global.Medkit+=5;

				// Coins go through Unibiller, while boosts, grenades and medkits go into Global.
				Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(),10000);
				Unibiller.CreditBalance(CurrencyEnum.GoldCoins.ToString(),50);
			}
		}

		// The UI refresh runs after every purchase, bonus or not. The null checks let it run when
		// these references are not wired.
		if(menuController!=null)
		menuController.upperBarcontroller.UpdateStats();

		if(boostItemController!=null)
		boostItemController.UpdateBoostAmount();

		if(shopItemController!=null)
		shopItemController.UpdateAmount();
	}

	public void SwitchMenu(ShopEnum shopenum)
	{
		Shopenum=shopenum;
		ShopUpdate();
	}

	/// <summary>
	/// Clears all three menus first so only the chosen one stays on. A Shopenum value with no
	/// matching case leaves them all hidden.
	/// </summary>
	void ShopUpdate()
	{
		OffAllMenu();
		switch(Shopenum)
		{
			case ShopEnum.BANK:
			{
			BankMenu.SetActive(true);
			// The chosen icon grows to 1.15 and becomes fully opaque, and the other two return to
			// scale 1 at half alpha.
			iTween.ScaleTo(BankIco,iTween.Hash("scale",Vector3.one*1.15f,"time",1.0f));
			iTween.ScaleTo(BoostIco,iTween.Hash("scale",Vector3.one,"time",1.0f));
			iTween.ScaleTo(ItemIco,iTween.Hash("scale",Vector3.one,"time",1.0f));

			iTween.FadeTo(BankIco,iTween.Hash("alpha",1.0f,"time",0.5f));
			iTween.FadeTo(BoostIco,iTween.Hash("alpha",0.5f,"time",0.5f));
			iTween.FadeTo(ItemIco,iTween.Hash("alpha",0.5f,"time",0.5f));

			// Only the bank tab asks its controller to Show.
			bankItemsController.Show();
			break;
			}
			case ShopEnum.BOOSTS:
			{
			BoostMenu.SetActive(true);
			iTween.ScaleTo(BankIco,iTween.Hash("scale",Vector3.one,"time",1.0f));
			iTween.ScaleTo(BoostIco,iTween.Hash("scale",Vector3.one*1.15f,"time",1.0f));
			iTween.ScaleTo(ItemIco,iTween.Hash("scale",Vector3.one,"time",1.0f));
			iTween.FadeTo(BankIco,iTween.Hash("alpha",0.5f,"time",0.5f));
			iTween.FadeTo(BoostIco,iTween.Hash("alpha",1.0f,"time",0.5f));
			iTween.FadeTo(ItemIco,iTween.Hash("alpha",0.5f,"time",0.5f));
			break;
			}
			case ShopEnum.ITEMS:
			{
			ItemsMenu.SetActive(true);
			iTween.ScaleTo(BankIco,iTween.Hash("scale",Vector3.one,"time",1.0f));
			iTween.ScaleTo(BoostIco,iTween.Hash("scale",Vector3.one,"time",1.0f));
			iTween.ScaleTo(ItemIco,iTween.Hash("scale",Vector3.one*1.15f,"time",1.0f));
			iTween.FadeTo(BankIco,iTween.Hash("alpha",0.5f,"time",0.5f));
			iTween.FadeTo(BoostIco,iTween.Hash("alpha",0.5f,"time",0.5f));
			iTween.FadeTo(ItemIco,iTween.Hash("alpha",1.0f,"time",0.5f));
			break;
			}

		}

	}
	void OffAllMenu()
	{
		ItemsMenu.SetActive(false);
		BoostMenu.SetActive(false);
		BankMenu.SetActive(false);
	}

	public float Show()
	{
		// On the bonus path the books stay where they are and the bonus panel slides in instead.
		if(ShowFPB && FirstPurchaseBonusShow==false && Global.FirstPurchaseBonusRewarded==false)
		{
			ShowHideSound.Play();
			ShowFPB=false;
			FirstPurchaseBonusShow=true;

			// Back slides the bonus panel down to y -790 and calls Show again. ShowFPB is now
			// false, so that call takes the else branch and slides the books in.
			Global.BackAction=(()=>{
				iTween.MoveTo(FirstPurchaseBonus,iTween.Hash("position",new Vector3(0,-790,0),"time",0.6f,"easetype",iTween.EaseType.easeOutCubic));
				Show();
			});

			iTween.MoveTo(FirstPurchaseBonus,iTween.Hash("position",new Vector3(0,0,0),"time",0.8f,"easetype",iTween.EaseType.easeOutCubic));
		}
		else
		{
		ShowHideSound.Play();
		iTween.MoveTo(LeftBook,iTween.Hash("position",UIFloatingElement.AdjustPosition(new Vector3(-280,0,0),UIFloatingElement.UIFloatSide.Left,UIFloatingElement.UIFloatType.Relative),"time",0.8f,"easetype",iTween.EaseType.easeOutCubic));
		iTween.MoveTo(RightBook,iTween.Hash("position",UIFloatingElement.AdjustPosition(new Vector3(0,0,0),UIFloatingElement.UIFloatSide.Right,UIFloatingElement.UIFloatType.Relative),"time",0.8f,"easetype",iTween.EaseType.easeOutCubic));
		}
		// Runs on both paths, so the shop always opens on the bank tab.
		SwitchMenu(ShopEnum.BANK);

		Fade.SetActive(true);
		return 1;
	}

	public float Hide()
	{
		ShowHideSound.Play();
		Fade.SetActive(false);
		// The off-screen targets are -520 on the left and 800 on the right, adjusted per side in
		// the same way as in Show.
		iTween.MoveTo(LeftBook,iTween.Hash("position",UIFloatingElement.AdjustPosition(new Vector3(-520,0,0),UIFloatingElement.UIFloatSide.Left,UIFloatingElement.UIFloatType.Relative),"time",0.8f,"easetype",iTween.EaseType.easeOutCubic));
		iTween.MoveTo(RightBook,iTween.Hash("position",UIFloatingElement.AdjustPosition(new Vector3(800,0,0),UIFloatingElement.UIFloatSide.Right,UIFloatingElement.UIFloatType.Relative),"time",0.8f,"easetype",iTween.EaseType.easeOutCubic));

		return 1;
	}

}
