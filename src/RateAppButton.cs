/*
 * On click, opens the store page for packageName, clears Global.BackAction, hides the popup's
 * AppRater object and sets RateGame to true on the popup controller.
 */
using UnityEngine;
using System;

public class RateAppButton : MonoBehaviour, IClickable
{
	
	#region IClickable implementation
	

	public static string packageName = "com.example.game";
	
	
	public PopupController popupController;
	
	public static Action GoRate;
	public float Clicked ()
	{
		
		Application.OpenURL("market://details?id=" + packageName);
		
		Global.BackAction = null;
		popupController.AppRater.SetActive(false);
		popupController.RateGame = true;
		return 0.0f;
		
	}
	
	#endregion
}
