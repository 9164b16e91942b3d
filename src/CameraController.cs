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
