// Stands in for the AdColony plug-in (rewarded video) and the scene's AdColonyManager. No ad
// service is reached: no video is ever ready, so no result or availability change is reported.
using UnityEngine;

public static class AdColony
{
	public delegate void V4VCResultDelegate(bool success, string name, int amount);
	public delegate void AdAvailabilityChangeDelegate(bool available, string zoneId);
	public static V4VCResultDelegate OnV4VCResult;
	public static AdAvailabilityChangeDelegate OnAdAvailabilityChange;

	/// <summary>Shows nothing: no video is ready. False.</summary>
	public static bool ShowV4VC(bool popupResult, string zoneId) { return false; }
}

/// <summary>Holds the rewarded-video zone of the scene.</summary>
public class AdColonyManager : MonoBehaviour
{
	public string zoneId;

	public bool IsVideoReady() { return false; }
}
