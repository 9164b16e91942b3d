/*
 * Button that closes the linked share popup when clicked.
 */
using UnityEngine;

public class CloseSharePopup : MonoBehaviour,IClickable {
	public SharePopup sharePopup;
	public float Clicked(){
		sharePopup.Close ();
		return 0;
	}
}
