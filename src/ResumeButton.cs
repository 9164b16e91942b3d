using UnityEngine;

/// <summary>
/// Button that forwards a click to gameController.ResumeButton.
/// </summary>
public class ResumeButton : MonoBehaviour,IClickable {
	public GameController gameController;
	public float Clicked(){
		gameController.ResumeButton();
		return 0;
	}
}
