using UnityEngine;

public class ButtonBackMap : MonoBehaviour, IClickable
{
	public GameObject Hide;

	public GameObject Show;

	public GameObject MoveTo;

	public Vector3 position = new Vector3(-520f, 10f, 600f);

	public float Delay;

	public float Time = 1f;

	public float Clicked()
	{
		iTween.MoveTo(MoveTo, iTween.Hash("position", UIFloatingElement.AdjustPosition(position, UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), "isLocal", true, "time", Time, "easetype", iTween.EaseType.easeOutCubic, "delay", Delay));
		// The swap waits for the tween time but ignores Delay, so with a nonzero Delay the panels
		// switch before the move ends.
		MonoBehExtensions.Invoke(this, Switch, Time);
		// Returns the tween duration to the caller.
		return Time;
	}

	private void Switch()
	{
		Show.SetActive(true);
		Hide.SetActive(false);
	}
}
