using UnityEngine;

/// <summary>
/// Mission pane: shows the next mission (one past the missions won) with its goal and difficulty,
/// and hands it to MissionData; Go opens the armory.
/// </summary>
public class MissionPopup : MonoBehaviour, IPane
{
	public MenuController menuController;
	public GameObject Book;
	public GameObject Fade;
	public TextMesh Title, Goal, Difficulty;
	public AudioSource ShowHideSound;

	public float Show()
	{
		// Setting the mission also sets its mode and difficulty from the mission table.
		MissionData.MissionToRun = Global.MissionDone + 1;
		int mission = MissionData.MissionToRun;
		GameDifficultyEnum difficulty = MissionData.GameDifficultyToRun;
		Title.text = "MISSION " + mission;
		switch(MissionData.GameModeToRun)
		{
			case GameModeEnum.KillMode:
				Goal.text = "KILL " + MissionData.GetConditionToPassKillMode(difficulty, mission) + " ZOMBIES";
				break;
			case GameModeEnum.SurviveMode:
				Goal.text = "SURVIVE " + (int)MissionData.GetConditionToPassSurvive(difficulty, mission) + " SECONDS";
				break;
			case GameModeEnum.KillBoss:
				Goal.text = "KILL THE BOSS";
				break;
		}
		Difficulty.text = difficulty.ToString().ToUpper();
		if(MenuController.IsTutorial)
			MenuController.TutorialPage = 12;
		Fade.SetActive(true);
		iTween.MoveTo(Book, iTween.Hash("position",new Vector3(0,0,0),"time",1.0f));
		ShowHideSound.Play();
		return 1;
	}

	public float Hide()
	{
		Fade.SetActive(false);
		iTween.MoveTo(Book, iTween.Hash("position",new Vector3(0,-845,0),"time",1.0f));
		ShowHideSound.Play();
		return 1;
	}

	/// <summary>
	/// Called by the Go button.
	/// </summary>
	public void Go()
	{
		menuController.ShowMissionArmory();
	}
}
