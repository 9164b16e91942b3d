using UnityEngine;

/// <summary>
/// Forwards a click to the popup controller's second button handler and returns 0.
/// </summary>
public class Button2 : MonoBehaviour, IClickable
{
	public PopupController popupController;

	public float Clicked()
	{
		popupController.Button2();
		return 0f;
	}
}
