using UnityEngine;

/// <summary>
/// Press handler that does nothing.
/// </summary>
public class Shooting : MonoBehaviour,IClickable {
	public PlayerController playerController;
	
	bool temp;
	// Update is called once per frame
	void Update () {
	}
	
	public float Clicked(){
		return 0;
	}
}
