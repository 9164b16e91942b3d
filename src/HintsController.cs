using UnityEngine;

/// <summary>
/// Hints of the mission scene. The medkit hint comes up when the tutorial player's HP falls to 25
/// and unlocks MedkitButton; using a medkit hides it. The grenade hint comes up once, the first
/// time GrenadeHintEnemies enemies are on the map: it sets PlayerPrefs "GrenadeHint" to 1, which
/// GrenadeButton waits for, and in the tutorial it freezes the game until the first grenade.
/// </summary>
public class HintsController : MonoBehaviour
{
	public GameController gameController;
	public GameObject MedkitHint;
	public int GrenadeHintEnemies = 3;

	void Update()
	{
		if (PlayerPrefs.GetInt("GrenadeHint", 0) == 0 && gameController.wavemanager.gameObject.activeSelf && gameController.wavemanager.EnemyOnMap >= GrenadeHintEnemies)
		{
			PlayerPrefs.SetInt("GrenadeHint", 1);
			PlayerPrefs.Save();
			gameController.GrenadeHint.SetActive(true);
			// Outside the tutorial GrenadeButton does not resume the game, so only the tutorial stops it.
			if (MenuController.IsTutorial)
				Time.timeScale = 0;
		}
	}

	public void GrenadeHintHide()
	{
		gameController.GrenadeHint.SetActive(false);
	}

	public void MedkitHintShow()
	{
		MedkitButton.locked = false;
		MedkitHint.SetActive(true);
	}

	public void MedkitHintHide()
	{
		MedkitHint.SetActive(false);
	}
}
