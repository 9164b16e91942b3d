/*
 * Switches the weapons controller to its armors pane on click and returns 0.
 */
using UnityEngine;

public class ArmorsButton : MonoBehaviour, IClickable
{
	public WeaponsController controller;

	public float Clicked()
	{
		controller.SwitchEnum(WeaponsPaneEnum.Armors);
		return 0f;
	}
}
