/*
 * Builds and scrolls a vertical list of AchievementItem rows for one category. Start first
 * refreshes saved progress for the kill and level achievements, then Init spawns one row per
 * matching id. The scroll state is actualPosition, measured in rows. A drag moves it directly, and
 * a quick release leaves a kick velocity that Update applies and decays. SetAtNearest then eases
 * the list onto a whole row within the allowed range. GoToFocus, called by the controller and by
 * rows after a claim, animates to a given row.
 */
using UnityEngine;
using System.Collections;

public class AchievementsSwipe : MonoBehaviour {
	public AchievementsController achievementsController;
	public AchievementsEnum achievementsEnum;
	public UpperBarcontroller upperBarcontroller;
	public GameObject AchievementItemPrefab;
	AchievementItem[] achievementItems;
	/// <summary>
	/// kick is the per-frame change in actualPosition left by a flick. IdFocus is the clamped
	/// target of GoToFocus.
	/// </summary>
	public int    IdFocus; float kick;
	/// <summary>
	/// At actualPosition 0, row 0 is in the top slot, and the value goes negative as the list
	/// scrolls. Its resting range is 0 down to -(rows - 3), with 0.4 of overscroll while dragging.
	/// startPosition holds the last pointer height, negated and scaled by 5.
	/// </summary>
	float   actualPosition, startPosition;
	int     OldActualPosition;
	float   time;
	bool    onTouch;

    public void GoToFocus(int id)
    {
       actualPosition = 0;
       // With 10 rows, for example, the focus is clamped to 0..7. The target position is -(IdFocus
       // - 1), which puts that row in the second slot.
       IdFocus = Mathf.Clamp(id, 0, achievementItems.Length - 3); 
	   this.StartCoroutine(MoveToFocus);
    }

   IEnumerator MoveToFocus()
   {
               yield return null;
       while (Mathf.Abs(actualPosition - ( - (IdFocus - 1)) ) > 0.1 )
        {
            // Each frame adds a tenth of the target, so starting from 0 takes about ten frames.
            // For example, IdFocus 4 moves in steps of -0.3 toward -3.
            actualPosition += ( -(IdFocus - 1) )*0.1f;

        for (int i = 0; i < achievementItems.Length; i++)
		{
			// Row i sits at y = 105 - 125 * (actualPosition + i). For example, an actualPosition
			// of -2 puts row 2 at y 105 and row 3 at y -20.
			achievementItems[i].gameObject.transform.localPosition = new Vector3(135, 105 - 125 * (actualPosition + i), 0);
		}

        yield return null;

        }

        actualPosition = -(IdFocus - 1);


   }

	// Use this for initialization
	void Start () {
		switch (achievementsEnum)
		{
			case AchievementsEnum.KILLS:

		// Progress is count * 100 / target, using integer division. For example, 30 kills against
		// a target of 50 stores 60, and 120 kills stores 240, which reads back as 100.
		AchievementData.SetAchievementCompleteProgress(16, Global.ZombieKilledTotal * 100 / 1);
		AchievementData.SetAchievementCompleteProgress(17, Global.ZombieKilledTotal * 100 / 50);
		AchievementData.SetAchievementCompleteProgress(18, Global.ZombieKilledTotal * 100 / 200);
		AchievementData.SetAchievementCompleteProgress(19, Global.ZombieKilledTotal * 100 / 500);
		AchievementData.SetAchievementCompleteProgress(20, Global.ZombieKilledTotal * 100 / 2000);
		AchievementData.SetAchievementCompleteProgress(21, Global.ZombieKilledTotal * 100 / 5000);

		AchievementData.SetAchievementCompleteProgress(22, Global.BossKilled * 100 / 1);

		AchievementData.SetAchievementCompleteProgress(23, Global.BossKilled * 100 / 5);

		AchievementData.SetAchievementCompleteProgress(24, Global.BossKilled * 100 / 20);
		AchievementData.SetAchievementCompleteProgress(25, Global.BossKilled * 100 / 50);


				break;
			case AchievementsEnum.BOOSTS:
				AchievementData.SetAchievementCompleteProgress(26, Global.Lvl * 100 / 4);

				AchievementData.SetAchievementCompleteProgress(27,  Global.Lvl * 100 / 6);

				AchievementData.SetAchievementCompleteProgress(28,  Global.Lvl * 100 / 3);

				AchievementData.SetAchievementCompleteProgress(29,  Global.Lvl * 100 / 7);

				AchievementData.SetAchievementCompleteProgress(30,  Global.Lvl * 100 / 1);
				break;

			// Weapon progress is not recomputed here.
			case AchievementsEnum.WEAPONS:
				break;	

		}

		// Rows are built after progress is written, so each row shows the new value.
		Init ();
	}

	// Update is called once per frame
	void Update () {
		// While the flick moves faster than 0.02 per frame it keeps moving the list. Leaving the
		// overscroll band at either end stops it and snaps the list back.
		if (Mathf.Abs(kick) > 0.02f)
		{
			OldActualPosition = (int)actualPosition;
			actualPosition += kick;

			if (actualPosition > 0.4)
			{
				kick = 0;
				StartCoroutine("SetAtNearest");

			}

			if (actualPosition < -(achievementItems.Length - 3) - 0.4)
			{
				kick = 0;
				StartCoroutine("SetAtNearest");
			}
			// The speed drops by a twentieth each frame; for example, 0.5 becomes 0.475.
			kick -= kick / 20;
		
			for (int i = 0; i < achievementItems.Length; i++)
			{
				achievementItems[i].gameObject.transform.localPosition = new Vector3(135, 105 - 125 * (actualPosition + i), 0);
			}
		}
		else if (kick != 0 && onTouch == false)
		{
			kick = 0;
			StartCoroutine("SetAtNearest");
		}
	}

	public void Init()
	{
		// The array is sized by the category count. Slots fill in id order, and selectedIndex also
		// picks the sprite, so each sprite array needs an entry for every row in its category.
		achievementItems = new AchievementItem[AchievementData.GetAchievementsCount(achievementsEnum)];
		int selectedIndex = 0;
		for (int i = 1; i < AchievementData.GetAchievementsCount() + 1; i++)
		{
			if (AchievementData.GetAchievementType(i) == achievementsEnum)
			{
				Vector3 position = new Vector3(135, 105 - 125 * selectedIndex, 0);
				GameObject instance = (GameObject)Instantiate(AchievementItemPrefab, transform.position, transform.rotation);
				instance.transform.parent = transform;
				instance.transform.localPosition = position;
				// References and ID are set before the row's Init, which reads ID to fill the row.
				achievementItems[selectedIndex] = instance.GetComponent<AchievementItem>();

				achievementItems[selectedIndex].achievementsController = achievementsController;
				achievementItems[selectedIndex].ID = i;
				achievementItems[selectedIndex].achievementsSwipe = this;
				achievementItems[selectedIndex].upperBarcontroller = upperBarcontroller;
				switch (achievementsEnum)
				{
					case AchievementsEnum.KILLS:
						achievementItems[selectedIndex].PlaceHolder.sprite = achievementsController.AchievementsSpritesKills[selectedIndex];
						break;
					case AchievementsEnum.WEAPONS:
						achievementItems[selectedIndex].PlaceHolder.sprite = achievementsController.AchievementsSpritesWeapons[selectedIndex];
						break;
					case AchievementsEnum.BOOSTS:
						achievementItems[selectedIndex].PlaceHolder.sprite = achievementsController.AchievementsSpritesBoosts[selectedIndex];
						achievementItems[selectedIndex].PlaceHolder.transform.localScale *= 2;
						break;
				}

				achievementItems[selectedIndex].Init();
				selectedIndex++;
			}
		}
	}



    public void OnTouchDown1()
    {
		// Stops a running snap by name. This works because SetAtNearest is always started by its
		// string name.
		StopCoroutine("SetAtNearest");
		kick = 0;
		time = Time.time;
	
		onTouch = true;
		// The viewport height is negated and scaled by 5, so the difference taken on drag is in
		// rows.
		startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).y * 5;
	}
	
	public void OnTouchDrag1()
    {
		// Subtracts 5 times the pointer's rise since the last event. For example, a rise of 0.1 of
		// the screen lowers actualPosition by 0.5, so the rows move up with the finger.
		actualPosition -= startPosition + Camera.main.ScreenToViewportPoint(Input.mousePosition).y * 5;
		if (actualPosition > 0.4f)
		{
			actualPosition = 0.4f;

		}
		else if (actualPosition < -(achievementItems.Length - 3) - 0.4f)
		{
			actualPosition = -(achievementItems.Length - 3) - 0.4f;
		}
		
		startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).y * 5;
		
		for (int i = 0; i < achievementItems.Length; i++)
		{
			achievementItems[i].gameObject.transform.localPosition = new Vector3(135, 105 - 125 * (actualPosition + i), 0);
		}
		
	}
	
	public void OnTouchUp1()
    {
		// Only a release within 0.4 seconds of the press becomes a flick, and its kick is the
		// movement since the last drag event. A slower release keeps the zero kick set on press
		// and snaps at once.
		if (Time.time - time < 0.4f)
		{
			kick = -(startPosition + Camera.main.ScreenToViewportPoint(Input.mousePosition).y * 5) ;
		}
		
		if (Mathf.Abs(kick) < 0.01f)
		{
			kick = 0;
			StartCoroutine("SetAtNearest");
		}
		
		onTouch = false;
	}
	
	public IEnumerator SetAtNearest()
    {
		
		// The target is the nearest whole row inside the resting range. The list moves 0.08 per
		// frame toward it, restarting this coroutine by name each frame. For example, 0.3 goes to
		// 0.22, 0.14, 0.06 and -0.02, then rounds to 0.
		if (actualPosition - Mathf.RoundToInt(Mathf.Clamp(actualPosition, - (achievementItems.Length - 3), 0)) > 0.05)
		{
			actualPosition -= 0.08f;
			yield return null;
			StartCoroutine("SetAtNearest");
		}
		else if (actualPosition - Mathf.RoundToInt(Mathf.Clamp(actualPosition, - (achievementItems.Length - 3), 0)) < -0.05)
		{
			actualPosition += 0.08f;
			yield return null;
			StartCoroutine("SetAtNearest");
		}
		else
		{
			kick = 0;
			actualPosition = Mathf.RoundToInt(actualPosition);
		}
		
		for (int i = 0; i < achievementItems.Length; i++)
		{
			achievementItems[i].gameObject.transform.localPosition = new Vector3(135, 105 - 125 * (actualPosition + i), 0);
		}
	}

	public void Buy(int id)
	{
	}

	/// <summary>
	/// Presses on the list's own collider take the same path as presses forwarded by its rows.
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
