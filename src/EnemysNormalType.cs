/// <summary>
/// Enemy model; the value times 6 is the header row of its block in the ENEMIES table.
/// </summary>
public enum EnemysNormalType { Soldier = 0, Infantry = 1, Officer = 2, Bat = 3, Specialist = 4, Veteran = 5, Suicider = 6, Bodyguard = 7, Hero = 8 }
