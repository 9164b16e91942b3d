/*
 * Profile menu button that opens the profile pane and shows a new-marker while an achievement
 * reward is unclaimed. The marker flag lives in PlayerPrefs. Setting it saves the flag and fires
 * the static ShowNewIcoAction, so code elsewhere, such as AchievementItem.RewardAction, updates
 * every subscribed button.
 */
using UnityEngine;

public class ProfilButton : MonoBehaviour, IClickable {
	public MenuController menuController;
    public GameObject NewIco;

    public static System.Action ShowNewIcoAction;

    public static bool ShowNewIco
    {
        get
        {
            return PlayerPrefs.GetInt("ProfilShowNewIco", 0) == 1;
        }

        set
        {
            if (value == true)
            {
                PlayerPrefs.SetInt("ProfilShowNewIco", 1);
            }
            else
            {
                PlayerPrefs.SetInt("ProfilShowNewIco", 0);
            }
            PlayerPrefs.Save();
            if (ShowNewIcoAction != null)
            {
                ShowNewIcoAction();
            }
        }
    }

    void Start()
    {
        // The handler is subscribed before the flag is set below, so that assignment already
        // refreshes NewIco.
        ShowNewIcoAction += delegate()
        {
            NewIco.SetActive(ShowNewIco);
        };

        ShowNewIco = AchievementData.AnyAchievementToTake();

        if (NewIco != null)
        {
            NewIco.SetActive(ShowNewIco);
        }
    }
	
	public float Clicked () {
        NewIco.SetActive(ShowNewIco);

		menuController.ShowProfilPane();
		return 0;
	}
}
