/*
 * Handles the back control: a pending one-shot Global.BackAction runs and is then cleared; without
 * one, the current menu is hidden.
 */
using UnityEngine;

public class BackButton : MonoBehaviour, IClickable
{
	public MenuController menuController;

	public float Clicked()
	{
		if (MenuController.IsTutorial)
		{
			MenuController.TutorialPage = 11;
			menuController.HideCurrent();
		}
		if (Global.BackAction == null)
		{
			menuController.HideCurrent();
		}
		else
		{
			Global.BackAction();
			Global.BackAction = null;
		}
		return 0f;
	}
}
