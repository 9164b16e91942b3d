/// <summary>
/// Shop tab.
/// </summary>
public enum ShopEnum { BANK, BOOSTS, ITEMS }
