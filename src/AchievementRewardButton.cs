/*
 * Passes a click on to the linked achievement item's reward action and returns 0.
 */
using UnityEngine;

public class AchievementRewardButton : MonoBehaviour, IClickable
{
	public AchievementItem achievementItem;

	public float Clicked()
	{
		achievementItem.RewardAction();
		return 0f;
	}
}
