using UnityEngine;

/// <summary>
/// Shared state of the Facebook posts and of a launch from Facebook; TwitterUnity reads the same
/// texts.
/// </summary>
public class FacebookUnity : MonoBehaviour
{
	/// <summary>
	/// True when the app was launched from a Facebook post; QuickLoader, MenuController and
	/// GameController read it.
	/// </summary>
	public static bool RunFromFaceBook;

	/// <summary>
	/// True when the share dialog was opened from the results screen, false from the menu.
	/// </summary>
	public static bool FromGame;

	/// <summary>
	/// Mission and kind of the shared result, read by the share button after a launch from
	/// Facebook.
	/// </summary>
	public static int Mission;

	public static bool BossMission;

	/// <summary>
	/// The post's title, description and caption, written before every post.
	/// </summary>
	public static string Name = string.Empty;

	public static string Description = string.Empty;

	public static string Caption = string.Empty;

	/// <summary>
	/// The last mission's silver and gold rewards.
	/// </summary>
	public static int RewardNormal;

	public static int RewardGold;

	/// <summary>
	/// Run once by the menu after a launch from Facebook.
	/// </summary>
	public static System.Action PostStory;
}
