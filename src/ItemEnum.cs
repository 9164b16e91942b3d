/// <summary>
/// Crate reward kind; the boost names match BoostEnum.
/// </summary>
public enum ItemEnum { CASH, GOLD, GRANADE, MEDKIT, INFINITE_BULLETS, NO_RELOAD, ARMOR_PIERCING_BULLET, POWER_UP, FIRE_RATE_UP, DOUBLE_CASH, DOUBLE_EXPERIENCE, DOUBLE_FATAL }
