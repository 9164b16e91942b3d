using UnityEngine;

/// <summary>
/// Button that forwards a click to gameController.HealMercenary.
/// </summary>
public class MercenaryHealButton : MonoBehaviour,IClickable {
	public GameController gameController;
	public float Clicked(){
		gameController.HealMercenary ();
		return 0;
	}
}
