using UnityEngine;

/// <summary>
/// Button that forwards a click to guiController.Reload.
/// </summary>
public class Reload : MonoBehaviour,IClickable {
	public GUIController guiController;
	public float Clicked(){
		guiController.Reload();
		return 0;
	}
}
