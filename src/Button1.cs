using UnityEngine;

/// <summary>
/// Forwards a click to the popup controller's first button handler and returns 0.
/// </summary>
public class Button1 : MonoBehaviour, IClickable
{
	public PopupController popupController;

	public float Clicked()
	{
		popupController.Button1();
		return 0f;
	}
}
