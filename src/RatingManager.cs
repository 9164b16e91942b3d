using UnityEngine;

public static class RatingManager
{
	private const string prefsKey = "Rate";
	
	public static bool hasPlayedAGame;
	// we remember on how many launches of the game the rating window should be shown
	static bool hasLaunchedEnoughTimes;
	public static bool hasRatedThisSession;
	static string shopType = "AND";
	static string samsungProductID = string.Empty;
	static string manualMarketLink = string.Empty;
	

	/// <summary>
	/// Call once per launch. The stored "Rate" value counts down the launches left; at 0 or below,
	/// the prompt becomes allowed this session.
	/// </summary>
	public static void Init()
	{
		InitPlugin();
		
		// check how many launches are left
		int remainingLaunches = PlayerPrefs.GetInt(prefsKey, 0);
		
		// if there are no launches remaining show the rate window, every next launch if it is still active
		if(remainingLaunches <= 0)
		{
			hasLaunchedEnoughTimes = true;
		}
		else
		{
			// Example: a stored 3 becomes 2, and the prompt is allowed on the fourth launch after
			// that.
			remainingLaunches -= 1;
		}
		
		PlayerPrefs.SetInt(prefsKey, remainingLaunches);
	}
	
	/// <summary>
	/// Shows the prompt at most once per session, and only after enough launches. Resetting the
	/// count to 0 keeps it due on later launches.
	/// </summary>
	public static bool TryShowing()
	{
		if(hasLaunchedEnoughTimes && !hasRatedThisSession)
		{
			hasRatedThisSession = true;
			PlayerPrefs.SetInt(prefsKey, 0);
			return Show();
		}
		return false;
	}
	
	static void InitPlugin()
	{
	}
	
	/// <summary>
	/// A non-empty manual link takes priority over the shop type and product id.
	/// </summary>
	public static bool Show()
	{
		bool showsAnAlert = false;
		
		if(string.IsNullOrEmpty(manualMarketLink))
		{
			showsAnAlert = RatingAndroid.Show(shopType, samsungProductID);
		}
		else
		{
			showsAnAlert = RatingAndroid.ShowWithManualLink(manualMarketLink);
		}
		
		return showsAnAlert;
	}
	
}
