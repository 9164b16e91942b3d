/// <summary>
/// What an enemy walks to; PLAYER (0) unless switched.
/// </summary>
public enum Target { PLAYER = 0, MERCENARY }
