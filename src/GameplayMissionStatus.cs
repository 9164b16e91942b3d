using UnityEngine;

/// <summary>
/// The results screen. Win or Lose sets its title while it is still hidden; StartShow, called once
/// GameController.EndGame has credited the rewards, writes them out, adds the mission's experience
/// to Global.Exp and lets NavToMenu leave for the menu.
/// </summary>
public class GameplayMissionStatus : MonoBehaviour
{
	public static bool CanExitToMenu = false;
	public GameController gameController;
	public GameObject WinTitle;
	public GameObject LoseTitle;
	public TextMesh Silver;
	public TextMesh Gold;
	public TextMesh Exp;
	public TextMesh Kills;
	public TextMesh Headshots;

	/// <summary>
	/// A won mission can be shared once (SharePopup clears canShare when the share pays).
	/// </summary>
	public void Win()
	{
		CanExitToMenu = false;
		SharePopup.canShare = true;
		WinTitle.SetActive(true);
		LoseTitle.SetActive(false);
	}

	public void Lose()
	{
		CanExitToMenu = false;
		WinTitle.SetActive(false);
		LoseTitle.SetActive(true);
	}

	public void StartShow()
	{
		// EndGame has applied the grade and daily multipliers and handed the rewards to FacebookUnity.
		Silver.text = FacebookUnity.RewardNormal.ToString();
		Gold.text = FacebookUnity.RewardGold.ToString();
		Exp.text = gameController.Exp.ToString();
		Kills.text = gameController.EnemyKilled.ToString();
		Headshots.text = gameController.Headshots.ToString();
		Global.Exp += gameController.Exp;
		CanExitToMenu = true;
	}
}
