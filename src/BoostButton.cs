/*
 * Selects this button's boost and sprite on the first click and opens a 0.3 second window in which
 * a second click counts as a double click. Update counts the window down and clamps it at zero;
 * for example, clicks at 0 and 0.2 seconds give a double click.
 */
using UnityEngine;

public class BoostButton : MonoBehaviour, IClickable
{
	public BoostEnum boostenum;

	public MissionArmory missionarmory;

	public Sprite texture;

	public float DoubleClick;

	public float Clicked()
	{
		if (DoubleClick > 0f)
		{
			missionarmory.BoostDoubleClick();
		}
		else
		{
			DoubleClick = 0.3f;
			missionarmory.SetBoost(boostenum, texture);
		}
		return 0f;
	}

	private void Update()
	{
		if (DoubleClick > 0f)
		{
			DoubleClick -= Time.deltaTime;
		}
		if (DoubleClick < 0f)
		{
			DoubleClick = 0f;
		}
	}
}
