using UnityEngine;

/// <summary>
/// Menu button that opens the mercenary pane, with a "new" badge raised when a level-up unlocks a
/// mercenary; cleared once the pane is opened.
/// </summary>
public class MercenaryButton : NewIcoButton<MercenaryButton>
{
	protected override void Open()
	{
		ShowNewIco = false;
		menuController.ShowMercenaryPane();
	}
}
