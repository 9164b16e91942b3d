using UnityEngine;

/// <summary>
/// Button that forwards a click to gameController.ReviveCancel.
/// </summary>
public class ReviveCancel : MonoBehaviour,IClickable {
	public GameController gameController;
	public float Clicked(){
		gameController.ReviveCancel();
		return 0;
	}
}
