using UnityEngine;

/// <summary>
/// Menu button that opens the weapon pane, with a "new" badge raised when a level-up unlocks a
/// weapon; cleared once the pane is opened.
/// </summary>
public class ShowWeaponPaneButton : NewIcoButton<ShowWeaponPaneButton>
{
	protected override void Open()
	{
		ShowNewIco = false;
		menuController.ShowWeaponPane();
	}
}
