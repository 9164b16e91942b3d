/// <summary>
/// Cut-scene state of the mission.
/// </summary>
public enum IntroOutroEnum { NOPE, INTRO, OUTRO }
