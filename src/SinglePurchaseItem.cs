/*
 * Buys the in-app item named by ID through Unibiller on click and keeps the Price text in step
 * with the item's localized price. An empty ID turns off both the lookup and the purchase.
 */
using UnityEngine;

public class SinglePurchaseItem : MonoBehaviour, IClickable
{
	public string ID;

	public TextMesh Price;

	private PurchasableItem item;

	private void Start()
	{
		if (ID != string.Empty)
		{
			item = Unibiller.GetPurchasableItemById(ID);
		}
	}

	private void Update()
	{
		if (item != null && item.localizedPriceString != null && Price.text != item.localizedPriceString)
		{
			Price.text = item.localizedPriceString;
		}
	}

	public float Clicked()
	{
		if (ID != string.Empty)
		{
			Unibiller.initiatePurchase(ID, string.Empty);
		}
		return 0f;
	}
}
