/// <summary>
/// Mission mode: kill a number of enemies, survive a time, or kill the boss.
/// </summary>
public enum GameModeEnum { KillMode, SurviveMode, KillBoss }
