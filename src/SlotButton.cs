using UnityEngine;

/// <summary>
/// Menu button that opens the slot drums pane, with a "new" badge while a drum is still free today
/// (set by MenuController from Drum1..3).
/// </summary>
public class SlotButton : MonoBehaviour, IClickable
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
			return PlayerPrefs.GetInt("SlotButtonShowNewIco", 0) == 1;
		}
		set
		{
			PlayerPrefs.SetInt("SlotButtonShowNewIco", value ? 1 : 0);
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
		menuController.ShowSlotPane();
		return 0;
	}
}
