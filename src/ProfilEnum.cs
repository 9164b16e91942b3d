/// <summary>
/// Profile pane tab.
/// </summary>
public enum ProfilEnum { PROFIL, ACHIEVEMENTS }
