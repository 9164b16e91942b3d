using UnityEngine;

/// <summary>
/// Button that forwards a click to gameController.ReviveOk.
/// </summary>
public class ReviveOk : MonoBehaviour,IClickable {
	public GameController gameController;
	public float Clicked(){
		gameController.ReviveOk();
		return 0;
	}
}
