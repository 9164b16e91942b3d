/// <summary>
/// Active weapon slot; Primary is 0.
/// </summary>
public enum WeaponEnum { Primary = 0, Secondary = 1 }
