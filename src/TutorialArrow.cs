/*
 * Bobs the arrow along x around its starting world position. It moves for 0.5 seconds to +10 with
 * easeOutQuint, then for 0.5 seconds to -10 with easeInQuint, and repeats, chained through iTween
 * oncomplete callbacks by method name.
 */
using UnityEngine;

public class TutorialArrow : MonoBehaviour
{
	private Vector3 pos;

	private int distance = 10;

	private void Start()
	{
		pos = base.transform.position;
		StartAnim();
	}

	private void StartAnim()
	{
		MoveIn();
	}

	private void MoveIn()
	{
		iTween.MoveTo(base.gameObject, iTween.Hash("position", new Vector3(pos.x + (float)distance, pos.y, pos.z), "time", 0.5f, "easetype", iTween.EaseType.easeOutQuint, "oncomplete", "MoveOut"));
	}

	public void MoveOut()
	{
		iTween.MoveTo(base.gameObject, iTween.Hash("position", new Vector3(pos.x - (float)distance, pos.y, pos.z), "time", 0.5f, "easetype", iTween.EaseType.easeInQuint, "oncomplete", "StartAnim"));
	}

	private void Update()
	{
	}
}
