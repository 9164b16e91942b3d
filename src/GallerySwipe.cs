/*
 * Lays out one sprite item per Texture entry in a vertical column under this object and scrolls it
 * by drag, flick momentum and snapping. actualPosition is the scroll offset in item units, and
 * every layout pass puts item i at local y = 180 - 160 * (actualPosition + i). Update spends a
 * flick as decaying kick, and SetAtNearest eases the offset onto a whole item.
 */
using UnityEngine;
using System.Collections;

public class GallerySwipe : MonoBehaviour
{
	public GalleryController galleryController;
	/// <summary>
	/// Per-frame scroll velocity in item units; Update adds it to the offset and takes a twentieth
	/// off each frame, so 0.5 becomes 0.475.
	/// </summary>
	private float kick=0;
	public float actualPosition;
	private float startPosition;
	private int OldActualPosition;
	private float time;
	private bool onTouch;
	public GameObject GalleryItemPrefab;
	public Sprite[] Texture;
	private GameObject[] GalleryItems;
	public int GalleryFocus;
	private GalleryItem galleryItem;
	
	void Start ()
	{
		Init ();
	}
	
	public void Init()
	{
		int a = Texture.Length;
		GalleryItems =new GameObject[a];

		for (int i=0; i<a; i++) {
			Vector3 p = new Vector3(0,180-160*i,-1f);
			GameObject o = (GameObject)Instantiate(GalleryItemPrefab,p,gameObject.transform.rotation);
			o.transform.parent = gameObject.transform;
			o.transform.localPosition = p;
			o.GetComponent<SpriteRenderer>().sprite = Texture[i];
			galleryItem = o.GetComponent<GalleryItem>();
			galleryItem.GallerySwipe = this;
			galleryItem.id = i;
			GalleryItems[i] = o;
		}
		galleryController.Focus(Texture[0]);
		iTween.ScaleTo(GalleryItems[0],iTween.Hash ("scale",new Vector3(0.45f,0.45f,1f),"time",1f));
	}
	
	void Update ()
	{
		if(Mathf.Abs(kick)>0.02f)
		{
			actualPosition+=kick;
			if(actualPosition>0.4)
			{kick=0;StartCoroutine("SetAtNearest");}
			// The lower bound keeps the last three items in view: with 5 items the offset may run
			// to -2.4 before snapping starts.
			if(actualPosition<-(GalleryItems.Length-3)-0.4)
			{kick=0;StartCoroutine("SetAtNearest");}
			kick-=kick/20;
			for(int i=0;i<GalleryItems.Length;i++)
			{
				GalleryItems[i].transform.localPosition =new Vector3(0,180-160*(actualPosition+i),-1f);
			}
		}
		else
		{
			if(kick!=0&&!onTouch)
			{
				kick=0;
				StartCoroutine("SetAtNearest");
			}
		}
	}
	
	public void OnTouchDown1()
	{
		StopCoroutine("SetAtNearest");
		kick = 0;
		time = Time.time;
		onTouch = true;
		startPosition =  -Camera.main.ScreenToViewportPoint(Input.mousePosition).y*5;
	}
	
	public void OnTouchDrag1()
	{
		// startPosition holds -5 times the previous viewport y, so this subtracts 5 times the
		// finger's move: raising it by 0.1 of the screen lowers the offset by 0.5 and lifts every
		// item 80 units.
		actualPosition -= startPosition + Camera.main.ScreenToViewportPoint(Input.mousePosition).y*5;
		if(actualPosition>0.4f)
		{
			actualPosition=0.4f;
		}
		else if(actualPosition<-(GalleryItems.Length-3)-0.4f)
		{
			actualPosition=-(GalleryItems.Length-3)-0.4f;
		}
		startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).y*5;
		for(int i=0;i<GalleryItems.Length;i++)
		{
			GalleryItems[i].transform.localPosition =new Vector3(0,180-160*(actualPosition+i),-1f);
		}
	}
	
	public void OnTouchUp1()
	{
		// Only a release within 0.4 s of touch-down counts as a flick, taking the last drag step
		// as kick; otherwise kick stays zero and the gallery snaps at once.
		if (Time.time-time < 0.4f) {
			kick = -(startPosition + Camera.main.ScreenToViewportPoint (Input.mousePosition).y * 5);
		}
		if (Mathf.Abs (kick) < 0.01f)
		{
			kick = 0;
			StartCoroutine("SetAtNearest");
		}
		onTouch = false;
	}
	
	public IEnumerator SetAtNearest()
	{
		// Moves 0.05 per frame toward the nearest whole offset inside the allowed range and
		// restarts itself by name so OnTouchDown1 can stop it; with 5 items, -1.3 climbs until
		// within 0.05 of -1, then is rounded.
		if(actualPosition-Mathf.RoundToInt(Mathf.Clamp(actualPosition,-(GalleryItems.Length-3),0))>.05)
		{
			actualPosition-=0.05F;
			yield return null;
			StartCoroutine("SetAtNearest");
		} 
		else if(actualPosition-Mathf.RoundToInt(Mathf.Clamp(actualPosition,-(GalleryItems.Length-3),0))<-.05)
		{
			actualPosition+=0.05F;
			yield return null;
			StartCoroutine("SetAtNearest");
		}
		else
		{
			kick=0;
			actualPosition=Mathf.RoundToInt(actualPosition);
		}
		for(int i=0;i<GalleryItems.Length;i++)
		{
			GalleryItems[i].transform.localPosition =new Vector3(0,180-160*(actualPosition+i),-1f);
		}
	}
	
	public void Focus(int id)
	{
		iTween.ScaleTo(GalleryItems[GalleryFocus],iTween.Hash ("scale",new Vector3(0.4f,0.4f,1f),"time",1f));
		GalleryFocus = id;
		iTween.ScaleTo(GalleryItems[GalleryFocus],iTween.Hash ("scale",new Vector3(0.45f,0.45f,1f),"time",1f));
		
		galleryController.Focus(Texture[id]);
	}

	/// <summary>
	/// Unity sends these mouse events only when this object has a collider.
	/// </summary>
	void OnMouseDown()
	{
		OnTouchDown1();
	}
	
	void OnMouseDrag()
	{
		OnTouchDrag1();
	}
	
	void OnMouseUp()
	{
		OnTouchUp1();
	}
}
