using UnityEngine;

/// <summary>
/// Weapon carousel of the weapon pane: one item per gun (id = index + 1) in a row, the focused gun
/// in the middle. The object's collider takes the touches: a swipe moves the focus one gun left or
/// right, a tap focuses the gun nearest to the finger. Each change of focus refreshes the pane
/// through WeaponController.UpdateDesc.
/// </summary>
public class GunSwipe : MonoBehaviour
{
	public WeaponController weaponController;
	public GameObject GunItemPrefab;
	public Sprite[] WeaponsTexture;
	/// <summary>
	/// Local distance between two items.
	/// </summary>
	public float Spacing = 200;
	public AudioSource ClickSound;

	private GameObject[] Items;
	private float startPosition;

	void Start()
	{
		SetFocus(weaponController.IDFocus);
	}

	void Init()
	{
		Items = new GameObject[WeaponsTexture.Length];
		for (int i = 0; i < Items.Length; i++)
		{
			Vector3 p = new Vector3(Spacing * i, 0, -1);
			GameObject o = (GameObject)Instantiate(GunItemPrefab, p, gameObject.transform.rotation);
			o.name = "Gun" + (i + 1);
			o.transform.parent = gameObject.transform;
			o.transform.localPosition = p;
			o.GetComponent<SpriteRenderer>().sprite = WeaponsTexture[i];
			Items[i] = o;
		}
	}

	/// <summary>
	/// The focus itself is WeaponController.IDFocus, which UpdateDesc sets.
	/// </summary>
	public void SetFocus(int id)
	{
		id = Mathf.Clamp(id, 1, WeaponsTexture.Length);
		weaponController.UpdateDesc(id, WeaponsTexture[id - 1]);
	}

	/// <summary>
	/// Slides the row so the focused gun is in the middle and enlarged; guns not bought yet are
	/// dimmed.
	/// </summary>
	public void UpdateData()
	{
		if (Items == null)
		{
			Init();
		}
		int focus = weaponController.IDFocus;
		for (int i = 0; i < Items.Length; i++)
		{
			iTween.MoveTo(Items[i], iTween.Hash("position", new Vector3(Spacing * (i + 1 - focus), 0, -1), "islocal", true, "time", 0.3f));
			Items[i].transform.localScale = Vector3.one * (i + 1 == focus ? 1.2f : 1.0f);
			Items[i].GetComponent<SpriteRenderer>().color = GunData.GunIsBought(i + 1) ? new Color(1.0f, 1.0f, 1.0f, 1.0f) : new Color(1.0f, 1.0f, 1.0f, 0.5f);
		}
	}

	void OnMouseDown()
	{
		startPosition = Camera.main.ScreenToViewportPoint(Input.mousePosition).x;
	}

	/// <summary>
	/// A move of more than a tenth of the screen is a swipe (disabled in the tutorial, as in the
	/// gallery); anything shorter is a tap.
	/// </summary>
	void OnMouseUp()
	{
		float move = Camera.main.ScreenToViewportPoint(Input.mousePosition).x - startPosition;
		if (Mathf.Abs(move) > 0.1f)
		{
			if (MenuController.IsTutorial == false)
			{
				SetFocus(move < 0 ? weaponController.IDFocus + 1 : weaponController.IDFocus - 1);
			}
			return;
		}
		int nearest = weaponController.IDFocus;
		float distance = float.MaxValue;
		for (int i = 0; i < Items.Length; i++)
		{
			float d = Mathf.Abs(Camera.main.WorldToScreenPoint(Items[i].transform.position).x - Input.mousePosition.x);
			if (d < distance)
			{
				distance = d;
				nearest = i + 1;
			}
		}
		if (ClickSound != null)
		{
			ClickSound.Play();
		}
		// Tapping a gun is the tutorial's step after the pane opens.
		if (MenuController.IsTutorial && MenuController.TutorialPage == 2)
		{
			MenuController.TutorialPage = 3;
		}
		SetFocus(nearest);
	}
}
