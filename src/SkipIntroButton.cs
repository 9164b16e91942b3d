using UnityEngine;

/// <summary>
/// Button that forwards a click to gameController.SkipIntroOutro.
/// </summary>
public class SkipIntroButton : MonoBehaviour,IClickable {
	public GameController gameController;
	public float Clicked(){
		gameController.SkipIntroOutro();
		return 0;
	}
}
