/// <summary>
/// Player state.
/// </summary>
public enum PlayerEnum { ReadyToShot, Dying }
