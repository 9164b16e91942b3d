/// <summary>
/// Mission difficulty; MissionData scales pass conditions and rewards by it.
/// </summary>
public enum GameDifficultyEnum { Easy = 0, Normal = 1, Hard = 2 }
