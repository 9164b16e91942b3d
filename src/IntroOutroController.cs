using UnityEngine;

/// <summary>
/// The mission's cut-scenes, on GameController.IntroOutro. IntroScene and OutroScene stay hidden
/// until Intro or Outro shows one (its CameraControllerv2, GameObjectController or
/// GameObjectSwitcher starts then) and returns its length; the scene hides itself after that
/// length, and Skip hides it at once.
/// </summary>
public class IntroOutroController : MonoBehaviour, IIntroOutro
{
	public GameObject IntroScene;
	public float IntroLength = 10f;
	public GameObject OutroScene;
	public float OutroLength = 5f;

	public float Intro()
	{
		return Play(IntroScene, IntroLength);
	}

	public float Outro()
	{
		return Play(OutroScene, OutroLength);
	}

	float Play(GameObject scene, float length)
	{
		scene.SetActive(true);
		Invoke("Skip", length);
		return length;
	}

	public void Skip()
	{
		CancelInvoke("Skip");
		IntroScene.SetActive(false);
		OutroScene.SetActive(false);
	}
}
