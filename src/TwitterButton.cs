using UnityEngine;

/// <summary>
/// Clickable stub whose Clicked does nothing and returns 0.
/// </summary>
public class TwitterButton : MonoBehaviour,IClickable {
	public float Clicked(){
		return 0;
	}
}
