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
		// The swap waits for the delay and the tween time, so the panels switch as the move ends.
		MonoBehExtensions.Invoke(this, Switch, Delay + Time);
		// Returns the tween duration to the caller.
		return Time;
	}

	private void Switch()
	{
		Show.SetActive(true);
		Hide.SetActive(false);
	}
}
