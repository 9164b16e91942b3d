// Stands in for MoPubUniversal, the ad wrapper over MoPub (interstitial and banner ads). No ad
// service is reached: no interstitial is ever ready, and request, show and banner calls do nothing.
using System;
using UnityEngine;

public enum MoPubAdPos { TOP_CENTER, BOTTOM_CENTER }

public static class MoPubUniversal
{
	public static event Action InterstitialReceivedEvent;
	public static event Action InterstitialReceiveFailedEvent;
	public static event Action InterstitialClosedEvent;
	public static event Action BannerReceiveFailedEvent;

	public static void Init() { }
	public static void RequestInterstitial(string adUnitId) { }
	public static bool IsInterstitialReady(string adUnitId) { return false; }
	public static void ShowInterstitial(string adUnitId) { }
	public static void CreateStandardBanner(string adUnitId, MoPubAdPos position) { }
	public static bool CanFitTabletBanner() { return false; }
	/// <summary>The screen's diagonal at 160 dots an inch.</summary>
	public static float GetScreenInchSize() { return Mathf.Sqrt(Screen.width * Screen.width + Screen.height * Screen.height) / 160f; }
}
