using UnityEngine;

/// <summary>
/// Slider knob that maps its local X between MinX and MaxX to Global.Sensitivity in steps of (MaxX
/// - MinX) / 19, and shows the value plus one. On release it snaps to its step position and moves
/// tutorial page 20 to 21.
/// </summary>
public class SensitivityButton : MonoBehaviour {
	Vector3 StartPosition;
	public int MinX, MaxX;
	public TextMesh SensitivityText;
	int distance;
	private int Range = 19;
	// Use this for initialization
	void Start () {
		// Integer division: MinX 0 and MaxX 380 give a step of 20, so sensitivity 3 sits at X 60.
		distance = (MaxX - MinX) / Range;
		SetPosition ();
		SensitivityText.text = (Global.Sensitivity + 1).ToString ();
	}
	void SetPosition(){
		transform.localPosition = new Vector3 (Mathf.Clamp (Global.Sensitivity * ((MaxX - MinX) / Range) + MinX, MinX, MaxX), transform.localPosition.y, transform.localPosition.z);
	}
	void OnMouseDown () {
		StartPosition = Camera.main.ScreenToViewportPoint (Input.mousePosition);
	}
	void OnMouseUp(){
		SetPosition ();
		if(MenuController.IsTutorial && MenuController.TutorialPage == 20){
			MenuController.TutorialPage = 21;
		}
	}
	void OnMouseDrag () {
		// The viewport delta is scaled by 1024 into local units, and StartPosition is reset each
		// frame so only the latest movement is added.
		transform.localPosition = new Vector3 (Mathf.Clamp (transform.localPosition.x + ((Camera.main.ScreenToViewportPoint(Input.mousePosition).x - StartPosition.x) * 1024), MinX, MaxX), transform.localPosition.y, transform.localPosition.z);
		StartPosition = Camera.main.ScreenToViewportPoint (Input.mousePosition);
		Global.Sensitivity = (int)((transform.localPosition.x - MinX) / ((MaxX - MinX)/Range));
		SensitivityText.text = (Global.Sensitivity + 1).ToString();
	}
}
