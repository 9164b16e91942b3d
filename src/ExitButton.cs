using UnityEngine;

/// <summary>
/// Button that forwards a click to gameController.ExitButton.
/// </summary>
public class ExitButton : MonoBehaviour,IClickable {
	public GameController gameController;
	public float Clicked(){
		gameController.ExitButton();
		return 0;
	}
}
