using UnityEngine;

public class WriteCurrency : MonoBehaviour
{
	public CurrencyEnum currency;

	public TextMesh currencytext;

	private void Start()
	{
		// This subscription is never removed, so the handler stays registered after the object is
		// destroyed.
		Unibiller.onPurchaseComplete += UpdateCurrency;
		UpdateCurrency(null);
	}

	private void Update()
	{
		if (currencytext != null)
		{
			// Refreshed every frame, so the balance shows even without a purchase event.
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
