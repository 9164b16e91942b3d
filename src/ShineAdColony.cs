using UnityEngine;
using System.Collections;

/// <summary>
/// The shine that sweeps over the watch-video button while a video is ready: the object moves
/// (local position) from From to To, again every Interval seconds, until stop is set.
/// </summary>
public class ShineAdColony : MonoBehaviour
{
	public bool stop = true;
	public Vector3 From, To;
	public float ShineTime = 0.5f;
	public float Interval = 3f;
	private bool shining;

	public void StartShining()
	{
		if(!shining && gameObject.activeInHierarchy)
			StartCoroutine(Shining());
	}

	void OnDisable()
	{
		// A disabled object's coroutine stops, so the next StartShining may start it again.
		shining = false;
	}

	private IEnumerator Shining()
	{
		shining = true;
		while(!stop)
		{
			transform.localPosition = From;
			iTween.MoveTo(gameObject,iTween.Hash("position",To,"time",ShineTime,"islocal",true));
			yield return new WaitForSeconds(Interval);
		}
		transform.localPosition = From;
		shining = false;
	}
}
