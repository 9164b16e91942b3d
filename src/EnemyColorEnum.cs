/// <summary>
/// Enemy colour variant; the value is the row offset inside an enemy type in the ENEMIES table.
/// </summary>
public enum EnemyColorEnum { Normal = 0, Green = 1, Yellow = 2, Violet = 3, Red = 4 }
