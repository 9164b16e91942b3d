using UnityEngine;

public class GameObjectFadeController : MonoBehaviour {
	
	public GameObjectWithTime[] GameObjectWithTime;
	int index=0;
	
	/// <summary>
	/// Objects are disabled here; each switch activates the next one as it fades in.
	/// </summary>
	void Start () {
		for(int i = 0 ; i < GameObjectWithTime.Length;i++)
		{
			GameObjectWithTime[i].gameObject.SetActive(false);
		}
		for(int i = 0 ; i < GameObjectWithTime.Length;i++)
		{
			Invoke("SwitchCamera",GameObjectWithTime[i].time);
		}
	}
	
	void SwitchCamera()
	{		
		if(index>0){
			
			// The previous object is faded out over 1 second while the next one fades in.
			iTween.FadeTo(GameObjectWithTime[index-1].gameObject,iTween.Hash("alpha",0f,"time",1f));
		}
		GameObjectWithTime[index].gameObject.SetActive(true);
		iTween.FadeTo(GameObjectWithTime[index].gameObject,iTween.Hash("alpha",1f,"time",1f));
		index++;
	}

}
