/*
 * Shows or hides a new-item badge from a flag stored in PlayerPrefs under NewIcoBool as 1 or 0.
 * Setting the flag saves it and runs the static NewIcoAction. Start points that action at this
 * object's badge and then seeds the flag from whether any WEAPONS achievement can be taken.
 */
using UnityEngine;

public class WeaponsNewIco : MonoBehaviour
{
	public GameObject NewIco;

	public static System.Action NewIcoAction;

	public static bool NewIcoBool
	{
		get
		{
			return PlayerPrefs.GetInt("NewIcoBool", 0) == 1;
		}
		set
		{
			if (value)
			{
				PlayerPrefs.SetInt("NewIcoBool", 1);
			}
			else
			{
				PlayerPrefs.SetInt("NewIcoBool", 0);
			}
			PlayerPrefs.Save();
			if (NewIcoAction != null)
			{
				NewIcoAction();
			}
		}
	}

	private void Start()
	{
		// Plain assignment replaces any earlier action, so only the most recently started badge is
		// updated.
		NewIcoAction = delegate
		{
			NewIco.SetActive(NewIcoBool);
		};
		NewIcoBool = AchievementData.AnyAchievementToTake(AchievementsEnum.WEAPONS);
	}
}
