using UnityEngine;

/// <summary>
/// The "mission complete" banner: Show brings it up before the outro, and GameController hides it
/// two seconds later.
/// </summary>
public class ShowMissionComplete : MonoBehaviour
{
	public void Show()
	{
		gameObject.SetActive(true);
	}
}
