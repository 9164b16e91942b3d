/*
 * Runs the start-up loading screen. The object survives the scene change and animates a Loading
 * text while the Menu3.0 scene loads in the background. It then waits up to 9 seconds for the
 * entry interstitial ad before closing itself.
 */
using System.Collections;
using UnityEngine;

public class Loader : MonoBehaviour
{
	public TextMesh Loading;

	public GameObject Button;

	private float adLoadTimeout = 9f;

	private void Awake()
	{
		Notifications.Set();
		Shader.WarmupAllShaders();
		TwitterAndroid.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET", "twitterplugin");
		Object.DontDestroyOnLoad(base.gameObject);
		StartCoroutine("TextLoading");
	}

	private void Start()
	{
		AdManager.Init();
		AdManager.LoadInterstitialEntry();
		MenuController.RunFromLoader = true;
		Button.SetActive(false);
		Loading.gameObject.SetActive(true);
		Application.backgroundLoadingPriority = ThreadPriority.Low;
		StartCoroutine("Load");
	}

	private IEnumerator Load()
	{
		AsyncOperation asyncOp = Application.LoadLevelAsync("Menu3.0");
		while (!asyncOp.isDone)
		{
			yield return null;
		}
		yield return StartCoroutine("WaitForInterstitialCache");
	}

	private IEnumerator WaitForInterstitialCache()
	{
		float timeout = adLoadTimeout;
		// The wait happens only when a network is reachable and the Buy preference is 0; otherwise
		// the loader closes one frame after the scene has loaded.
		if (Application.internetReachability != NetworkReachability.NotReachable && PlayerPrefs.GetInt("Buy", 0) == 0)
		{
			while (!AdManager.InterstitialEntryLoaded() && timeout > 0f)
			{
				timeout -= Time.deltaTime;
				yield return null;
			}
		}
		yield return null;
		CloseLoader();
	}

	private IEnumerator TextLoading()
	{
		Loading.text = "Loading";
		yield return new WaitForSeconds(0.5f);
		Loading.text += ".";
		yield return new WaitForSeconds(0.5f);
		Loading.text += ".";
		yield return new WaitForSeconds(0.5f);
		Loading.text += ".";
		yield return new WaitForSeconds(0.5f);
		// Restarting itself makes the dots cycle every 2 seconds for as long as the object is
		// active.
		StartCoroutine("TextLoading");
	}

	public void CloseLoader()
	{
		// A menu ad delay is scheduled only when no daily reward can be claimed.
		if (!DailyRewardController.CanGetDailyReward())
		{
			Object.FindObjectOfType<MenuController>().ShowAdDelay();
		}
		if (Button.activeSelf)
		{
			Object.DestroyObject(base.gameObject);
		}
		base.gameObject.SetActive(false);
	}
}
