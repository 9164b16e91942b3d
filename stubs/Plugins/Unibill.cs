// Stands in for the Unibill plug-in (in-app purchases and virtual currencies). No store is reached:
// the two currencies are real, kept in PlayerPrefs; a real-money purchase answers unpaid.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>An item of the store's inventory.</summary>
public class PurchasableItem
{
	public string description { get; private set; }
	/// <summary>Null: the price comes from a store, and none is reached.</summary>
	public string localizedPriceString { get { return null; } }
	internal readonly string currency;
	internal readonly decimal amount;

	internal PurchasableItem(string currency, decimal amount, string description)
	{
		this.currency = currency;
		this.amount = amount;
		this.description = description;
	}
}

public static class Unibiller
{
	/// <summary>The inventory: the bank's coin packs, each crediting its currency when paid.</summary>
	static readonly Dictionary<string, PurchasableItem> items = new Dictionary<string, PurchasableItem>();

	static Unibiller()
	{
		foreach (int n in new[] { 75, 450, 1400, 4000, 7200 })
			Add("GOLD" + n, "GoldCoins", n, n + " Gold");
		foreach (int n in new[] { 37500, 225000, 700000, 2000000, 3600000 })
			Add("NORMAL" + n, "NormalCoins", n, n + " Silver");
	}

	static void Add(string id, string currency, decimal amount, string description)
	{
		items[id] = new PurchasableItem(currency, amount, description);
	}

	/// <summary>Raised when the store reports a paid purchase; never by the stand-in's own calls.</summary>
	public static event Action<PurchasableItem> onPurchaseComplete;

	public static void Initialise(object runtimeProducts = null) { }

	static string Key(string currency) { return "Unibill.Balance." + currency; }

	public static decimal GetCurrencyBalance(string currencyIdentifier)
	{
		return decimal.Parse(PlayerPrefs.GetString(Key(currencyIdentifier), "0"), CultureInfo.InvariantCulture);
	}

	public static void CreditBalance(string currencyIdentifier, decimal amount)
	{
		PlayerPrefs.SetString(Key(currencyIdentifier), (GetCurrencyBalance(currencyIdentifier) + amount).ToString(CultureInfo.InvariantCulture));
	}

	/// <summary>Takes the amount only when the balance covers it; says whether it did.</summary>
	public static bool DebitBalance(string currencyIdentifier, decimal amount)
	{
		decimal balance = GetCurrencyBalance(currencyIdentifier);
		if (amount > balance)
			return false;
		PlayerPrefs.SetString(Key(currencyIdentifier), (balance - amount).ToString(CultureInfo.InvariantCulture));
		return true;
	}

	/// <summary>Null for an id the inventory does not hold.</summary>
	public static PurchasableItem GetPurchasableItemById(string unibillPurchasableId)
	{
		PurchasableItem item;
		return unibillPurchasableId != null && items.TryGetValue(unibillPurchasableId, out item) ? item : null;
	}

	/// <summary>The store is not reached, so the purchase stays unpaid: nothing is credited or raised.</summary>
	public static void initiatePurchase(string purchasableId, string developerPayload) { }

	/// <summary>
	/// For tests only (nothing in the game calls it): plays the store's answer that the item was
	/// paid: credits the item's coins and raises onPurchaseComplete. False for an unknown id.
	/// </summary>
	public static bool CompletePurchaseForTest(string purchasableId)
	{
		PurchasableItem item = GetPurchasableItemById(purchasableId);
		if (item == null)
			return false;
		CreditBalance(item.currency, item.amount);
		if (onPurchaseComplete != null)
			onPurchaseComplete(item);
		return true;
	}
}
