/*
 * Passes touches on one gallery thumbnail to GallerySwipe when no tutorial runs. A press released
 * within 0.2 seconds counts as a tap, which focuses item id even during the tutorial.
 */
using UnityEngine;

public class GalleryItem : MonoBehaviour {

	public GallerySwipe GallerySwipe;
	public int id;
	public AudioSource ClickSound;
	private float time;

	void OnMouseDown() 
	{
		time=Time.time;



		if(MenuController.IsTutorial==false)
		GallerySwipe.OnTouchDown1();
	}
	
	void OnMouseDrag() 
	{

		if(MenuController.IsTutorial==false)
		GallerySwipe.OnTouchDrag1();
	}
	
	void OnMouseUp() 
	{
		
		if(Time.time-time<0.2f)
		{

			ClickSound.Play();
			GallerySwipe.Focus(id);
			MenuController.TutorialPage=3;
		}

		if(MenuController.IsTutorial==false)
		GallerySwipe.OnTouchUp1();
	}

}
