using UnityEngine;

public class BoostController : MonoBehaviour {

    /// <summary>
    /// Unity creates MonoBehaviours itself, not through this constructor.
    /// </summary>
    public BoostController()
    { }
	// Use this for initialization
	void Start () {
     

     
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
