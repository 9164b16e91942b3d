/*
 * Flickers a light by toggling it on and off, each state lasting time seconds.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (Light))]
public class WFX_LightFlicker : MonoBehaviour {
	private float timer;
	public float time = 0.05F;

	void Start () {
		timer = time;
		StartCoroutine("Flicker");
	}
	
	IEnumerator Flicker (){
		while(true) {
			light.enabled = !light.enabled;
			// At least one frame passes per toggle. With 0.05 seconds at 60 frames per second,
			// each state lasts about three frames.
			do {
				timer -= Time.deltaTime;
				yield return null;
			} while(timer > 0);
			timer = time;
		}
	}
}
