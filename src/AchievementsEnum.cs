/// <summary>
/// Achievement tabs; WEAPONS (0) is the tab shown first.
/// </summary>
public enum AchievementsEnum { WEAPONS, KILLS, BOOSTS }
