using UnityEngine;

/// <summary>
/// Each click toggles between the auto-aim and normal viewfinders, starting with auto-aim on. The
/// button fades to full alpha when auto-aim is on and to half alpha when it is off.
/// </summary>
public class SwitchAutoAim : MonoBehaviour,IClickable {
	private bool AutoAimIsOn = true;
	public GameController gameController;
	// Use this for initialization
	void Start () {
		// Applies the initial on state so the viewfinders match the flag.
		UpdateAutoAim ();
	}
	void UpdateAutoAim(){
		gameController.autoAimViewFinder.gameObject.SetActive (AutoAimIsOn);
		gameController.NormalViewFinder.SetActive (!AutoAimIsOn);
		if (AutoAimIsOn) {
			iTween.FadeTo (gameObject, iTween.Hash ("alpha", 1f, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuad));
		} else {
			iTween.FadeTo (gameObject, iTween.Hash ("alpha", 0.5f, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuad));
		}
	}
	public float Clicked(){
		AutoAimIsOn = !AutoAimIsOn;
		UpdateAutoAim ();
		return 0;
	}
	
}
