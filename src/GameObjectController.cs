/*
 * Hides every listed object at Start, then shows them one at a time at their scheduled times,
 * hiding the previous one at each switch.
 */
using UnityEngine;

public class GameObjectController : MonoBehaviour {
	
	public GameObjectWithTime[] GameObjectWithTime;
	int index=0;
	
	void Start () {
		for(int i = 0 ; i < GameObjectWithTime.Length;i++)
		{
			GameObjectWithTime[i].gameObject.SetActive(false);
		}
		for(int i = 0 ; i < GameObjectWithTime.Length;i++)
		{
			// Schedules one timer per entry. Each call advances index, so objects appear in array
			// order whichever entry's time fired, and the times should rise with the index.
			Invoke("SwitchCamera",GameObjectWithTime[i].time);
		}
	}
	
	void SwitchCamera()
	{		
		if(index>0)
		GameObjectWithTime[index-1].gameObject.SetActive(false);	
		GameObjectWithTime[index].gameObject.SetActive(true);
		index++;
	}

}

[System.Serializable]
public class GameObjectWithTime
{
	public GameObject gameObject;
	public float time;
}
