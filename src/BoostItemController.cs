using UnityEngine;
using System.Collections;

/// <summary>
/// Boosts tab of the shop, the twin of BankItemsController: the BoostItem rows scroll as a
/// flickable list and a tap on a row buys its boost with coins. Infinite bullets, no reload and
/// armour piercing are bought once for gold and kept for good (stock -1, which
/// Global.SetBoostAmount never overwrites); the other boosts are bought one at a time for silver.
/// </summary>
public class BoostItemController : MonoBehaviour
{
	public BoostItem[] BoostItems;
	public UpperBarcontroller upperBarcontroller;
	public PopupController popupController;
	public ShopController shopController;
	public AudioSource ClickSound;
	public int GoldCost = 50;
	public int SilverCost = 1000;

	private float kick;
	private float actualPosition;
	private float startPosition;
	private float time;
	private bool onTouch;

	void Start()
	{
		for (int i = 0; i < BoostItems.Length; i++)
		{
			BoostItems[i].boostItemController = this;
			BoostItems[i].Infinite = IsInfinite(BoostItems[i].boost);
			BoostItems[i].Cost.text = GetCost(BoostItems[i].boost).ToString();
			BoostItems[i].Init();
		}
		UpdateBoostAmount();
		Place();
	}

	void Update()
	{
		// Flick momentum, as in the bank list: it decays by 1/20 per frame and stops 0.4 past
		// either end; then the list snaps to the nearest row.
		if (Mathf.Abs(kick) > 0.02f)
		{
			actualPosition += kick;
			if (actualPosition > 0.4f || actualPosition < -(BoostItems.Length - 3) - 0.4f)
			{
				kick = 0;
				StartCoroutine(SetAtNearest());
			}
			kick -= kick / 20;
			Place();
		}
		else if (!onTouch && kick != 0f)
			StartCoroutine(SetAtNearest());
	}

	void Place()
	{
		for (int i = 0; i < BoostItems.Length; i++)
		{
			BoostItems[i].transform.localPosition = new Vector3(135, 160 - 165 * (actualPosition + i), -1);
		}
	}

	public void OnTouchDown1()
	{
		StopCoroutine("SetAtNearest");
		time = Time.time;
		onTouch = true;
		startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).y * 5f;
	}

	public void OnTouchDrag1()
	{
		actualPosition -= startPosition + Camera.main.ScreenToViewportPoint(Input.mousePosition).y * 5f;
		actualPosition = Mathf.Clamp(actualPosition, -(BoostItems.Length - 3) - 0.4f, 0.4f);
		startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).y * 5f;
		Place();
	}

	/// <summary>
	/// A release within 0.4 s flicks the list; a release under 0.2 s with almost no move is a tap
	/// and buys the touched boost.
	/// </summary>
	public void OnTouchUp1(BoostEnum boost)
	{
		if (Time.time - time < 0.4f)
			kick = -(startPosition + Camera.main.ScreenToViewportPoint(Input.mousePosition).y * 5f);
		if (Time.time - time < 0.2f && Mathf.Abs(kick) < 0.08001f)
		{
			kick = 0;
			StartCoroutine(SetAtNearest());
			Buy(boost);
		}
		if (Mathf.Abs(kick) < 0.01f)
		{
			kick = 0;
			StartCoroutine(SetAtNearest());
		}
		onTouch = false;
	}

	public IEnumerator SetAtNearest()
	{
		float target = Mathf.RoundToInt(Mathf.Clamp(actualPosition, -(BoostItems.Length - 3), 0f));
		if (Mathf.Abs(actualPosition - target) > 0.05f)
		{
			actualPosition += actualPosition > target ? -0.08f : 0.08f;
			Place();
			yield return null;
			StartCoroutine(SetAtNearest());
		}
		else
		{
			kick = 0f;
			actualPosition = target;
			Place();
		}
	}

	bool IsInfinite(BoostEnum boost)
	{
		return boost == BoostEnum.INFINITE_BULLETS || boost == BoostEnum.NO_RELOAD || boost == BoostEnum.ARMOR_PIERCING_BULLET;
	}

	int GetCost(BoostEnum boost)
	{
		return IsInfinite(boost) ? GoldCost : SilverCost;
	}

	/// <summary>
	/// Only buys while the list is at rest. Confirm popup when the coins cover the price, else the
	/// "not enough" popup, whose shop button opens the bank tab at that currency's packs.
	/// </summary>
	public void Buy(BoostEnum boost)
	{
		if (kick != 0 || (IsInfinite(boost) && Global.GetBoostAmount(boost) == -1))
			return;
		if (ClickSound != null)
			ClickSound.Play();
		CurrencyEnum currency = IsInfinite(boost) ? CurrencyEnum.GoldCoins : CurrencyEnum.NormalCoins;
		if (Unibiller.GetCurrencyBalance(currency.ToString()) >= GetCost(boost))
		{
			if (currency == CurrencyEnum.GoldCoins)
				popupController.ShowBuyItemGoldPopup(GetCost(boost), () => { BuyAction(boost); }, () => { }, "Are you sure you want to buy?");
			else
				popupController.ShowBuyItemNormalPopup(GetCost(boost), () => { BuyAction(boost); }, () => { }, "Are you sure you want to buy?");
		}
		else
		{
			System.Action toBank = () => {
				BankItemsController.BankFocus = currency == CurrencyEnum.GoldCoins ? 1 : 6;
				shopController.SwitchMenu(ShopEnum.BANK);
			};
			if (currency == CurrencyEnum.GoldCoins)
				popupController.ShowBuyItemNoEnoughtGoldPopup(GetCost(boost), toBank, () => { }, "You don't have enough gold!");
			else
				popupController.ShowBuyItemNoEnoughtNormalPopup(GetCost(boost), toBank, () => { }, "You don't have enough silver!");
		}
	}

	void BuyAction(BoostEnum boost)
	{
		if (Unibiller.DebitBalance(IsInfinite(boost) ? CurrencyEnum.GoldCoins.ToString() : CurrencyEnum.NormalCoins.ToString(), GetCost(boost)) == false)
			return;
		if (IsInfinite(boost))
			Global.SetBoostAmount(boost, -1);
		else
			Global.AddBoostAmount(boost, 1);
		UpdateBoostAmount();
		upperBarcontroller.UpdateStats();
	}

	/// <summary>
	/// Shows each consumable boost's stock; an owned infinite boost hides its price.
	/// </summary>
	public void UpdateBoostAmount()
	{
		for (int i = 0; i < BoostItems.Length; i++)
		{
			BoostItems[i].Amount.text = "x" + Global.GetBoostAmount(BoostItems[i].boost);
			BoostItems[i].Cost.gameObject.SetActive(Global.GetBoostAmount(BoostItems[i].boost) != -1);
		}
	}
}
