/*
 * Shows the Unibiller balance of the chosen currency in a TextMesh, looked up by the enum's name.
 * The text is refreshed every frame and also right after each completed purchase.
 */
using UnityEngine;

public class WriteCurrency : MonoBehaviour
{
	public CurrencyEnum currency;

	public TextMesh currencytext;

	private void Start()
	{
		// OnDestroy takes this subscription off again.
		Unibiller.onPurchaseComplete += UpdateCurrency;
		// The purchased item argument is not used, so passing null just fills in the text before
		// the first purchase event.
		UpdateCurrency(null);
	}

	private void OnDestroy()
	{
		Unibiller.onPurchaseComplete -= UpdateCurrency;
	}

	private void Update()
	{
		if (currencytext != null)
		{
			currencytext.text = Unibiller.GetCurrencyBalance(currency.ToString()).ToString();
		}
	}

	public void UpdateCurrency(PurchasableItem purchasableItem)
	{
		if (currencytext != null)
		{
			currencytext.text = Unibiller.GetCurrencyBalance(currency.ToString()).ToString();
		}
	}
}
