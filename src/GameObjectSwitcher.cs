using UnityEngine;

public class GameObjectSwitcher : MonoBehaviour {

	public GameObject[] GameObjects;
	public float[] Time;
	private float[] RealTime;
	public int index = 0;

	/// <summary>
	/// Time holds the gap before each switch, and RealTime holds the running totals. Nothing starts
	/// unless both arrays have the same length. Object 0 stays visible and the rest are hidden.
	/// Each switch schedules the next one its own gap later.
	/// </summary>
	void Start () {

		if (GameObjects.Length == Time.Length) {

			RealTime = new float[Time.Length];
			float lastTime = 0f;

			for (int i = 0; i < Time.Length; i++) {

				lastTime += Time [i];
				RealTime [i] = lastTime;

				if (i > 0)
				GameObjects [i].SetActive (false);
			}

			// Example: Time {2,3} gives RealTime {2,5}: object 1 shows at 2 s and the next switch
			// comes at 5 s.
			Invoke ("SwitchCamera", RealTime [0]);
		}					
	}

	void SwitchCamera()
	{
		GameObjects [index].SetActive (false);
		index++;

		// After the last object, the sequence shows the first object again and schedules nothing
		// more.
		if (index == GameObjects.Length) {
			index = 0;
			GameObjects [index].SetActive (true);
		} else {
			GameObjects [index].SetActive (true);
			if (index < GameObjects.Length)
				Invoke ("SwitchCamera",Time [index]);
		}
	}
}
