/// <summary>
/// The Unibill virtual currencies; ToString() gives the currency id.
/// </summary>
public enum CurrencyEnum { NormalCoins, GoldCoins }
