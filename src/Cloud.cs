/*
 * Drifts the cloud 1200 units up and right in local space over Time seconds at constant speed.
 * When the tween ends it shifts the cloud back 1200 on each axis and starts again, so the motion
 * loops.
 */
using UnityEngine;

public class Cloud : MonoBehaviour
{

	public float Time=20.0f;
	// Use this for initialization
	void Start () 
	{
		MoveTo();
	}

	void MoveTo()
	{
		Vector3 to=new Vector3(gameObject.transform.localPosition.x+1200.0f,gameObject.transform.localPosition.y+1200.0f,gameObject.transform.localPosition.z);
		iTween.MoveTo(gameObject,iTween.Hash("position",to,"islocal",true,"time",Time,"easetype",iTween.EaseType.linear,"oncomplete","Reset"));
	}

	void Reset()
	{
		gameObject.transform.localPosition=new Vector3(gameObject.transform.localPosition.x-1200.0f,gameObject.transform.localPosition.y-1200.0f,gameObject.transform.localPosition.z);
		MoveTo();
	}
	// Update is called once per frame
	void Update () 
	{

		// Cuts a pass short: a cloud at x 701 is stopped and moved to x -499, and then drifts
		// again from there.
		if(gameObject.transform.localPosition.x>700 || gameObject.transform.localPosition.y>700)
		{
			iTween.Stop(gameObject);
			Reset();
		}
	}
}
