/*
 * Asks the mission armory to repair armor on click, but only once Global.Lvl is at least 5;
 * earlier clicks do nothing.
 */
using UnityEngine;

public class ArmorRepair : MonoBehaviour, IClickable
{
	public MissionArmory missionArmory;

	public float Clicked()
	{
		if (Global.Lvl >= 5)
		{
			missionArmory.ArmorRepair();
		}
		return 0f;
	}
}
