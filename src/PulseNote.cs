/*
 * Pulses the object's scale forever. From Start it grows to 1.5 over 0.7 s, then shrinks to 1.1,
 * with each tween's oncomplete calling the other.
 */
using UnityEngine;

public class PulseNote : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		PulseIn();
	}
	
	private void PulseIn(){
		iTween.ScaleTo(gameObject,iTween.Hash(
			"scale",Vector3.one*1.5f,
			"time",0.7f,
			"easetype",iTween.EaseType.easeInCubic,
			"oncomplete","PulseOut",
			"onupdatetarget",gameObject
			));
	}
	
	private void PulseOut(){
		iTween.ScaleTo(gameObject,iTween.Hash(
			"scale",Vector3.one*1.1f,
			"time",0.7f,
			"easetype",iTween.EaseType.easeInCubic,
			"oncomplete","PulseIn",
			"onupdatetarget",gameObject
			));
	}
}
