using UnityEngine;

/// <summary>
/// Menu button that opens the daily tasks pane, with a "new" badge while a daily task reward waits
/// to be taken (set by DailyTaskContoller).
/// </summary>
public class ShowDailyTask : MonoBehaviour, IClickable
{
	public MenuController menuController;
	public GameObject NewIco;

	public static System.Action ShowNewIcoAction;

	/// <summary>
	/// The badge flag is kept in PlayerPrefs; setting it refreshes the badge of the menu's button.
	/// </summary>
	public static bool ShowNewIco
	{
		get
		{
			return PlayerPrefs.GetInt("ShowDailyTaskShowNewIco", 0) == 1;
		}
		set
		{
			PlayerPrefs.SetInt("ShowDailyTaskShowNewIco", value ? 1 : 0);
			PlayerPrefs.Save();
			if (ShowNewIcoAction != null)
			{
				ShowNewIcoAction();
			}
		}
	}

	void Start()
	{
		// Assigned, not added, so a handler left by an earlier menu scene is dropped.
		ShowNewIcoAction = delegate
		{
			if (NewIco != null)
			{
				NewIco.SetActive(ShowNewIco);
			}
		};
		ShowNewIcoAction();
	}

	public float Clicked()
	{
		menuController.ShowDailyTask();
		return 0;
	}
}
