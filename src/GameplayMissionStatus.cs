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

	public void Win()
	{
		SetTitle(true);
	}

	public void Lose()
	{
		SetTitle(false);
	}

	/// <summary>
	/// Only a won mission can be shared, once (SharePopup clears canShare when the share pays); a
	/// loss also drops a share left over from an earlier win.
	/// </summary>
	void SetTitle(bool won)
	{
		CanExitToMenu = false;
		SharePopup.canShare = won;
		WinTitle.SetActive(won);
		LoseTitle.SetActive(!won);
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
