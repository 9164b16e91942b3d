/// <summary>
/// Boost types. None must stay 0 (an empty slot reads back as 0) and the names are PlayerPrefs
/// keys, so neither order nor names may change.
/// </summary>
public enum BoostEnum { None = 0, INFINITE_BULLETS, NO_RELOAD, ARMOR_PIERCING_BULLET, POWER_UP, FIRE_RATE_UP, DOUBLE_CASH, DOUBLE_EXPERIENCE, DOUBLE_FATAL }
