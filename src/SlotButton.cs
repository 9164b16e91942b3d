using UnityEngine;

/// <summary>
/// Menu button that opens the slot drums pane, with a "new" badge while a drum is still free today
/// (set by MenuController from Drum1..3).
/// </summary>
public class SlotButton : NewIcoButton<SlotButton>
{
	protected override void Open()
	{
		menuController.ShowSlotPane();
	}
}
