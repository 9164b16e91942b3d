/// <summary>
/// Result of the last mission; NONE (0) before any mission.
/// </summary>
public enum LastGame { NONE, WIN, LOST }
