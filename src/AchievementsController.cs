/*
 * Switches between the three achievement lists. A tab button calls SetAchievementsEnum, which
 * stores the chosen category and runs UpdateAchievements. Start also runs it after a 0.3 second
 * wait, using the stored category. UpdateAchievements activates the matching AchievementsSwipe,
 * hides the other two, scrolls to the first claimable achievement and fades the chosen tab to full
 * alpha and the others to half. AchievementsSwipe.Init reads the sprite arrays, one sprite per
 * list slot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AchievementsController : MonoBehaviour {
	public AchievementsEnum         achievementsEnum;
	public AchievementsSwipe        Kills;
	public AchievementsSwipe        Weapons;
	public AchievementsSwipe        Boosts;
	public GameObject               KillsButton;
	public GameObject               WeaponsButton;
	public GameObject               BoostsButton;
	/// <summary>
	/// The category shown by UpdateAchievements; it is set only through SetAchievementsEnum.
	/// </summary>
	private AchievementsEnum        achievementsEnumFocus;
	public Sprite[] AchievementsSpritesWeapons;
	public Sprite[] AchievementsSpritesKills;
	public Sprite[] AchievementsSpritesBoosts;

	// Use this for initialization

	IEnumerator Start () {
		yield return new WaitForSeconds(0.3f);
		UpdateAchievements();
	}

	public void SetAchievementsEnum(AchievementsEnum achievementsEnum)
	{
		achievementsEnumFocus = achievementsEnum;
		UpdateAchievements();
	}
	 
	public void UpdateAchievements () {
		switch (achievementsEnumFocus)
		{
			case AchievementsEnum.KILLS:
				// The list is activated before GoToFocus is called, because Unity cannot start a
				// coroutine on an inactive object.
				Kills.gameObject.SetActive(true);

				if (AchievementData.AnyAchievementToTake(AchievementsEnum.KILLS) == true)
                {
                    // The order column of the first claimable id gives the row to scroll to.
                    Kills.GoToFocus(AchievementData.GetAchievementORDER(AchievementData.AnyAchievementToTakeNum(AchievementsEnum.KILLS)));
                }

				Weapons.gameObject.SetActive(false);
				Boosts.gameObject.SetActive(false);

			iTween.FadeTo(KillsButton, iTween.Hash("alpha", 1f, "time", 0.2f));
            iTween.FadeTo(WeaponsButton, iTween.Hash("alpha", 0.5f, "time", 0.2f));
				iTween.FadeTo(BoostsButton, iTween.Hash("alpha", 0.5f, "time", 0.2f));
				break;
			case AchievementsEnum.WEAPONS:
				Kills.gameObject.SetActive(false);
				Weapons.gameObject.SetActive(true);

				if (AchievementData.AnyAchievementToTake(AchievementsEnum.WEAPONS) == true)
                {
					Weapons.GoToFocus(AchievementData.GetAchievementORDER(AchievementData.AnyAchievementToTakeNum(AchievementsEnum.WEAPONS)));
				}

				Boosts.gameObject.SetActive(false);

				iTween.FadeTo(KillsButton, iTween.Hash("alpha", 0.5f, "time", 0.2f));
				iTween.FadeTo(WeaponsButton, iTween.Hash("alpha", 1f, "time", 0.2f));
				iTween.FadeTo(BoostsButton, iTween.Hash("alpha", 0.5f, "time", 0.2f));
			break;
			case AchievementsEnum.BOOSTS:
				Kills.gameObject.SetActive(false);
				Weapons.gameObject.SetActive(false);
				Boosts.gameObject.SetActive(true);

				if (AchievementData.AnyAchievementToTake(AchievementsEnum.BOOSTS) == true)
                {
					Boosts.GoToFocus(AchievementData.GetAchievementORDER(AchievementData.AnyAchievementToTakeNum(AchievementsEnum.BOOSTS)));
				}

				iTween.FadeTo(KillsButton, iTween.Hash("alpha", 0.5f, "time", 0.2f));
				iTween.FadeTo(WeaponsButton, iTween.Hash("alpha", 0.5f, "time", 0.2f));
				iTween.FadeTo(BoostsButton, iTween.Hash("alpha", 1f, "time", 0.2f));
			break;
		}


	}
}
