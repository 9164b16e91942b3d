using UnityEngine;

/// <summary>
/// Menu button that opens the weapon pane, with a "new" badge raised when a level-up unlocks a
/// weapon; cleared once the pane is opened.
/// </summary>
public class ShowWeaponPaneButton : MonoBehaviour, IClickable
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
			return PlayerPrefs.GetInt("ShowWeaponPaneButtonShowNewIco", 0) == 1;
		}
		set
		{
			PlayerPrefs.SetInt("ShowWeaponPaneButtonShowNewIco", value ? 1 : 0);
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
		// The badge marks something new in the pane, so opening the pane clears it.
		ShowNewIco = false;
		menuController.ShowWeaponPane();
		return 0;
	}
}
