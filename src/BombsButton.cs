/*
 * Switches the weapons controller to its bombs pane on click and returns 0.
 */
using UnityEngine;

public class BombsButton : MonoBehaviour, IClickable
{
	public WeaponsController controller;

	public float Clicked()
	{
		controller.SwitchEnum(WeaponsPaneEnum.Bombs);
		return 0f;
	}
}
