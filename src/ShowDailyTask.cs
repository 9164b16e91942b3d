using UnityEngine;

/// <summary>
/// Menu button that opens the daily tasks pane, with a "new" badge while a daily task reward waits
/// to be taken (set by DailyTaskContoller).
/// </summary>
public class ShowDailyTask : NewIcoButton<ShowDailyTask>
{
	protected override void Open()
	{
		menuController.ShowDailyTask();
	}
}
