/*
 * Scene references for one daily-task row: its texts, button, check mark and controller.
 */
using UnityEngine;

public class DailyTask : MonoBehaviour {


	public DailyTaskContoller dailyTaskController;

	public TextMesh Name;
	public TextMesh Reward;
	public TextMesh Progress;
	public TextMesh ButtonText;
	public GameObject Button;
	public GameObject Check;

}
