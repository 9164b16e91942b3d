/*
 * A share button whose reward labels are filled from the mission being run. It is tinted by
 * whether sharing is allowed, and clicking it opens a share popup.
 */
using UnityEngine;

public class ShareButton : MonoBehaviour, IClickable
{
	public TextMesh GoldAmount;
	public TextMesh SilverAmount;
	public GameObject sharePopup;
	public SpriteRenderer sptiterenderer;
	void Start()
	{
		if (!SharePopup.canShare)
		{
			sptiterenderer.color = new Color(0.5f, 0.5f, 0.5f);
		}
		// In the scene named Fake, the mission and its boss flag come from FacebookUnity.
		// Elsewhere they come from MissionData, where the KillBoss mode selects boss reward
		// values.
		if (Application.loadedLevelName == "Fake")
		{
			if (FacebookUnity.BossMission)
			{
				GoldAmount.text = BossMissionsData.GetMissionShareGold(FacebookUnity.Mission).ToString();
				SilverAmount.text = BossMissionsData.GetMissionShareNormal(FacebookUnity.Mission).ToString();
			}
			else
			{
				GoldAmount.text = MissionData.GetMissionShareGold(FacebookUnity.Mission).ToString();
				SilverAmount.text = MissionData.GetMissionShareNormal(FacebookUnity.Mission).ToString();
			}
		}
		else
		{
			if (MissionData.GameModeToRun == GameModeEnum.KillBoss)
			{
                GoldAmount.text = BossMissionsData.GetMissionShareGold(MissionData.MissionToRun).ToString();
                SilverAmount.text = BossMissionsData.GetMissionShareNormal(MissionData.MissionToRun).ToString();
            }
			else
			{
                GoldAmount.text = MissionData.GetMissionShareGold(MissionData.MissionToRun).ToString();
                SilverAmount.text = MissionData.GetMissionShareNormal(MissionData.MissionToRun).ToString();
            }
        }
	}
	/// <summary>
	/// The tint is set every frame, so a change in SharePopup.canShare shows without reopening:
	/// gray when sharing is off, blue when it is on.
	/// </summary>
	void Update()
	{
		if (!SharePopup.canShare)
		{
			sptiterenderer.color = new Color(0.5f, 0.5f, 0.5f);
		}
		else
		{
			sptiterenderer.color = new Color(0, 0.47f, 0.99f);
		}
	}
	public float Clicked()
	{
		if (SharePopup.canShare)
		{
			sharePopup.SetActive(true);
			// The added back action clears all of Global.BackAction, including any other handlers,
			// and then hides the popup.
			Global.BackAction += delegate
			{
				Global.BackAction = null;
				sharePopup.SetActive(false);
			};
		}
		// Returning 0 means Clicker sets no click lock.
		return 0;
	}
}
