using UnityEngine;

/// <summary>
/// Clears Global.BackAction and loads Menu3.0, only when GameplayMissionStatus.CanExitToMenu.
/// </summary>
public class NavToMenu : MonoBehaviour,IClickable {
	public float Clicked(){
		if (GameplayMissionStatus.CanExitToMenu) {
			Global.BackAction = null;
			Application.LoadLevel ("Menu3.0");
		}
		return 0;
	}
}
