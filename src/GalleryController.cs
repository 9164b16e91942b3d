/*
 * Slides the gallery's two book panels on and off screen as one pane, and shows the chosen
 * picture. Show moves the left book to a side-adjusted x of -240 and the right book to the origin
 * over one second. It also turns on the Fade overlay and plays the sound. Hide sends the books to
 * -540 and 770 and hides Fade. Focus puts the given sprite in the placeholder.
 */
using UnityEngine;

public class GalleryController : MonoBehaviour , IPane {
	
	public MenuController menuController;

	public GameObject LeftBook;
	public GameObject RightBook;
	public AudioSource ShowHideSound;
	public SpriteRenderer SpritePlaceHolder;

	public GameObject Fade;



	// Use this for initialization

	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public float Show()
	{
		iTween.MoveTo(LeftBook,iTween.Hash("position",UIFloatingElement.AdjustPosition(new Vector3(-240,0,0),UIFloatingElement.UIFloatSide.Left,UIFloatingElement.UIFloatType.Relative),"time",1.0f));
		iTween.MoveTo(RightBook,iTween.Hash("position",new Vector3(0,0,0),"time",1.0f));
		Fade.SetActive(true);
		ShowHideSound.Play();
		return 1;
	}
	
	public float Hide()
	{
		iTween.MoveTo(LeftBook,iTween.Hash("position",UIFloatingElement.AdjustPosition(new Vector3(-540,0,0),UIFloatingElement.UIFloatSide.Left,UIFloatingElement.UIFloatType.Relative),"time",1.0f));
		iTween.MoveTo(RightBook,iTween.Hash("position",UIFloatingElement.AdjustPosition(new Vector3(770,0,0),UIFloatingElement.UIFloatSide.Right,UIFloatingElement.UIFloatType.Relative),"time",1.0f));
		Fade.SetActive(false);
		ShowHideSound.Play();
		return 1;
	}

	public void Focus(Sprite sprite)
	{
		SpritePlaceHolder.sprite=sprite;
	}
}
