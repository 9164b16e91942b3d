using UnityEngine;

public class CameraControllerv2 : MonoBehaviour {
	
	public CameraWithTime[] CameraWithTime;
	int index=0;
	
	/// <summary>
	/// Hides every camera, then schedules one switch per entry. The times count from Start, not
	/// from each other, so entries must be in ascending time order.
	/// </summary>
	void Start () {
		for(int i = 0 ; i < CameraWithTime.Length;i++)
		{
			CameraWithTime[i].camera.gameObject.SetActive(false);
		}
		for(int i = 0 ; i < CameraWithTime.Length;i++)
		{
			Invoke("SwitchCamera",CameraWithTime[i].time);
		}
	}
	
	/// <summary>
	/// Each call deactivates the previous camera and activates the next one in array order.
	/// </summary>
	void SwitchCamera()
	{		
		if(index>0)
		CameraWithTime[index-1].camera.gameObject.SetActive(false);	
		CameraWithTime[index].camera.gameObject.SetActive(true);
		index++;
	}

}

[System.Serializable]
public class CameraWithTime
{
	public Camera camera;
	public float time;
}

/// <summary>
/// The player camera's reaction to a hit (PlayerController.Hit): a short shake that moves the
/// camera off its place by up to ShakePower and puts it back after ShakeTime.
/// </summary>
public class CameraController : MonoBehaviour
{
	public float ShakePower = 0.1f;
	public float ShakeTime = 0.1f;
	Vector3 home;
	bool shaking = false;

	public void Hited()
	{
		if (!shaking)
		{
			shaking = true;
			home = transform.localPosition;
		}
		transform.localPosition = home + new Vector3(Random.Range(-ShakePower, ShakePower), Random.Range(-ShakePower, ShakePower), 0);
		CancelInvoke("Return");
		Invoke("Return", ShakeTime);
	}

	void Return()
	{
		transform.localPosition = home;
		shaking = false;
	}

	void OnDisable()
	{
		if (shaking)
			Return();
	}
}
