/// <summary>
/// Mercenary in focus; the value is the index in MercenaryController.mercenarys (id - 1).
/// </summary>
public enum MercenaryEnum { MERCENARY1 = 0, MERCENARY2 = 1, MERCENARY3 = 2, MERCENARY4 = 3, MERCENARY5 = 4 }
