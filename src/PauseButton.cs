using UnityEngine;

/// <summary>
/// Button that forwards a click to gameController.PauseButton.
/// </summary>
public class PauseButton : MonoBehaviour,IClickable {
	public GameController gameController;
	public float Clicked(){
		gameController.PauseButton();
		return 0;
	}
}
