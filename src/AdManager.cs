using UnityEngine;

/// <summary>
/// Manager class to handle the logic behind using all ad types in our game.
/// Mainly just the Interstitial ad... perhaps the Banner ad.
/// 
/// All ads are handled via our ad provider MoPub through MoPubUniversal.
/// </summary>
public class AdManager : MonoBehaviour {
    public static float entryInterstitialDelay = 1.3f;

    public static float inGameInterstitialDelay;

    public static float interstitialDelay;

    private string _bannerPhoneAdUnitId = "YOUR_BANNER_PHONE_AD_UNIT_ID";
    private string _bannerTabletAdUnitId = "YOUR_BANNER_TABLET_AD_UNIT_ID";

    private string _interstitialPhoneAdUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    private string _interstitialTabletAdUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

    private string _bannerAdUnitId = string.Empty;
    private string _interstitialAdUnitId = string.Empty;

    /// <summary>
    /// Call before any load or show. Each call adds the close handler again, so calling twice would
    /// request two in-game ads per close.
    /// </summary>
    public static void Init() {
        // Initialise our ad provider MoPub for all ad types
        MoPubUniversal.Init();

        // Subscribe to the Interstitial Received event.
        MoPubUniversal.InterstitialReceivedEvent += () => {

        };

        // Subscribe to the Interstitial Close event - load the next in game interstitial.
        MoPubUniversal.InterstitialClosedEvent += () => {
            // Closing either an entry or an in-game ad loads the in-game one, so the next
            // between-waves ad is fetched as soon as one closes.
            AdManager.LoadInterstitialInGame();
        };
    }

    /// <summary>
    /// Loads our Interstitial Entry ad.
    /// </summary>
    public static void LoadInterstitialEntry() {
        MoPubUniversal.RequestInterstitial("YOUR_INTERSTITIAL_AD_UNIT_ID");
    }

    public static bool InterstitialEntryLoaded() {
        return MoPubUniversal.IsInterstitialReady("YOUR_INTERSTITIAL_AD_UNIT_ID");
    }

    /// <summary>
    /// Loads our Interstitial InGame ad.
    /// </summary>
    public static void LoadInterstitialInGame() {
        MoPubUniversal.RequestInterstitial("YOUR_INGAME_INTERSTITIAL_AD_UNIT_ID");
    }

    public static bool InterstitialInGameLoaded() {
        return MoPubUniversal.IsInterstitialReady("YOUR_INGAME_INTERSTITIAL_AD_UNIT_ID");
    }

    public static void ShowInterstitialEntry() {
        MoPubUniversal.ShowInterstitial("YOUR_INTERSTITIAL_AD_UNIT_ID");
    }

    public static void ShowInterstitialInGame() {
        MoPubUniversal.ShowInterstitial("YOUR_INGAME_INTERSTITIAL_AD_UNIT_ID");
    }

    private bool IsTablet() {
        // Both tests must pass, so a screen over 6 inches with no room for a tablet banner counts
        // as a phone.
        return MoPubUniversal.GetScreenInchSize() > 6 && MoPubUniversal.CanFitTabletBanner();
    }

    private void OnDestroy() {
        // The events are static and would otherwise call back into a destroyed component.
        MoPubUniversal.BannerReceiveFailedEvent -= BannerReceiveFailed;
        MoPubUniversal.InterstitialReceiveFailedEvent -= InterstitialReceiveFailed;
    }

    private void ShowInterstitialAfterDelay() {
        MoPubUniversal.ShowInterstitial(_interstitialAdUnitId);
    }

    private void InterstitialReceiveFailed() {
        // Invoke finds the method by its name string, so renaming RequestInterstitialAgain
        // silently stops the retry; the delay is 30 seconds.
        Invoke("RequestInterstitialAgain", 30);
    }

    private void RequestInterstitialAgain() {
        MoPubUniversal.RequestInterstitial(_interstitialAdUnitId);
    }

    private void BannerReceiveFailed() {
        // Same as the interstitial retry: the name string must match RequestBannerAgain.
        Invoke("RequestBannerAgain", 30);
    }

    private void RequestBannerAgain() {
        MoPubUniversal.CreateStandardBanner(_bannerAdUnitId, MoPubAdPos.BOTTOM_CENTER);
    }
}
