/*
 * A click switches the linked profile pane to this button's page and returns 0.5.
 */
using UnityEngine;

public class ProfilEnumButton : MonoBehaviour, IClickable
{
	public ProfilController profilController;
	public ProfilEnum profilEnum;
	
	
	#region IClickable implementation
	public float Clicked (){
		if (profilEnum==ProfilEnum.ACHIEVEMENTS){
		}
		profilController.SwitchEnum(profilEnum);
		return 0.5f;
	}
	#endregion
}
