/*
 * An empty MonoBehaviour whose Start and Update have no bodies.
 */
using UnityEngine;

public class BuySilverHUDcontroller : MonoBehaviour {

    void Start () {
	
	}
	
	void Update () {
	
	}
}
