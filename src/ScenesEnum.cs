/// <summary>
/// Scene of a SoundOnScene entry; no member is read.
/// </summary>
public enum ScenesEnum { }
