using UnityEngine;

/// <summary>
/// Menu button with a "new" badge, in the way of ProfilButton: the flag is kept in PlayerPrefs
/// under "&lt;class&gt;ShowNewIco", setting it refreshes the badge, and a tap opens the button's pane.
/// </summary>
public abstract class NewIcoButton<T> : MonoBehaviour, IClickable where T : NewIcoButton<T>
{
	public MenuController menuController;
	public GameObject NewIco;

	static System.Action ShowNewIcoAction;

	public static bool ShowNewIco
	{
		get
		{
			return PlayerPrefs.GetInt(typeof(T).Name + "ShowNewIco", 0) == 1;
		}
		set
		{
			PlayerPrefs.SetInt(typeof(T).Name + "ShowNewIco", value ? 1 : 0);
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
		Open();
		return 0;
	}

	/// <summary>
	/// Opens the button's pane.
	/// </summary>
	protected abstract void Open();
}
