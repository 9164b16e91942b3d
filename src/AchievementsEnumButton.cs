/*
 * Tab button that, when clicked, shows its configured category through AchievementsController.
 */
using UnityEngine;

public class AchievementsEnumButton : MonoBehaviour , IClickable {
	public AchievementsController achievementsController;
	public AchievementsEnum achievementsEnum;

	public float Clicked () {
		achievementsController.SetAchievementsEnum(achievementsEnum);
		return 0;
	}
}
