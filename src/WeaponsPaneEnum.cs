/// <summary>
/// Pages of the armory's WeaponsController: armour or bombs.
/// </summary>
public enum WeaponsPaneEnum { Armors, Bombs }
