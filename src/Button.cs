/*
 * Responds to mouse up or touch up by advancing tutorial page 4 or 6, playing its sounds, and then
 * calling a method on the control component by name.
 */
using UnityEngine;

public class Button : MonoBehaviour
{
	public MonoBehaviour control;

	public string methodToCall;

	public AudioSource Click;

	public bool coins;

	public AudioSource Coins;

	public GameObject PlayCoins;

	public void OnTouchUp()
	{
		if (MenuController.IsTutorial && MenuController.TutorialPage == 4)
		{
			MenuController.TutorialPage = 5;
		}
		if (MenuController.IsTutorial && MenuController.TutorialPage == 6)
		{
			MenuController.TutorialPage = 7;
		}
		if (coins && Coins != null && PopupController.PlayCoins)
		{
			Coins.Play();
		}
		if (Click != null)
		{
			Click.Play();
		}
		// MonoBehaviour.Invoke resolves methodToCall at run time, so a misspelt name is not caught
		// when compiling.
		control.Invoke(methodToCall, 0f);
	}

	private void OnMouseUp()
	{
		OnTouchUp();
	}
}
