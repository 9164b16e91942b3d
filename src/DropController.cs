using UnityEngine;

public class DropController : MonoBehaviour {
    float TimeToDrop;
    public float TimeBetweenDrop = 15;
    public Plane plane;
	// Use this for initialization
	void Start ()
    {
        TimeToDrop = TimeBetweenDrop;	
	}
	
	// Update is called once per frame
	void Update ()
    {

      
        // The check is strictly below zero, then the interval restarts from TimeBetweenDrop.
        if(TimeToDrop < 0)
        {
            TimeToDrop = TimeBetweenDrop;
            plane.StartPlane();
        }
        else
        {
            TimeToDrop -= Time.deltaTime;
        }
	}
}
