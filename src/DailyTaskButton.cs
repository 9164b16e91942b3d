using UnityEngine;

public class DailyTaskButton : MonoBehaviour, IClickable
{
	public DailyTaskContoller dailyTaskController;
	public int ID;

	/// <summary>
	/// The Reward button of one daily task row (ID 1, 2 or 3); shown only while the reward can be
	/// taken. Returns 0 as the click delay.
	/// </summary>
	public float Clicked()
	{
		dailyTaskController.ButtonDailyTaskClicked(ID);
		return 0;
	}
}
