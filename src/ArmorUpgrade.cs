/*
 * Asks the mission armory to upgrade armor on click, but only once Global.Lvl is at least 5;
 * earlier clicks do nothing.
 */
using UnityEngine;

public class ArmorUpgrade : MonoBehaviour, IClickable
{
	public MissionArmory missionArmory;

	public float Clicked()
	{
		if (Global.Lvl >= 5)
		{
			missionArmory.ArmorUpgrade();
		}
		return 0f;
	}
}
