/// <summary>
/// Special skill of a mercenary.
/// </summary>
public enum MercenaryEnumSkill { EXTRA_CASH, REDUCE_DAMAGE }
