using UnityEngine;

public class Propeller : MonoBehaviour {
	public float rotatin = 100;

	// Update is called once per frame
	void Update () {
		// Turns a fixed amount per frame, so spin speed follows frame rate.
		gameObject.transform.Rotate (0, 0, rotatin);
	}
}
