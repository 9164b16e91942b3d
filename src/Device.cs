/*
 * Caches screen-shape facts and reports device capabilities. The first read of ScreenAspect,
 * ScreenAspectRaw or UIRange measures the screen. It stores the long-side to short-side ratio and
 * sorts that ratio into a ScreenRatio bucket. Every path through RefreshAspectRatio assigns a
 * bucket other than RatioUnset, so later reads return the cached values. The other methods read
 * connectivity, shadow support, the device model and a stored low-memory flag.
 */
using System;

using UnityEngine;

public static class Device
{
    private static float screenAspectRaw = 0;

    private static float uiRange = 0;

    public static ScreenRatio ScreenAspect
    {
        get
        {
            if (screenAspect == ScreenRatio.RatioUnset)
                RefreshAspectRatio();

            return screenAspect;
        }
    }

    public static float ScreenAspectRaw
    {
        get
        {
            if (screenAspect == ScreenRatio.RatioUnset)
                RefreshAspectRatio();

            return screenAspectRaw;
        }
    }

    public static float UIRange
    {
        get
        {
            if (screenAspect == ScreenRatio.RatioUnset)
                RefreshAspectRatio();

            return uiRange;
        }
    }

    private static ScreenRatio screenAspect = ScreenRatio.RatioUnset;

    static void RefreshAspectRatio()
    {
        // Long side over short side, so the value is at least 1 in either orientation; 1920x1080
        // and 1080x1920 both give about 1.78.
        screenAspectRaw = Screen.width > Screen.height ? (float)Screen.width / (float)Screen.height : (float)Screen.height / (float)Screen.width;
		
        // Width over height: this equals the raw ratio in landscape and its inverse in portrait,
        // for example about 0.56 for 1080x1920.
        uiRange = Screen.width > Screen.height ? screenAspectRaw : (1 / screenAspectRaw);
		
        screenAspect = ScreenRatio.RatioUnset;

        // 1024x768 gives 1.33 and lands here; values under 1.32 fall through to the 4:3 default at
        // the end.
        if (screenAspectRaw >= 1.32f && screenAspectRaw <= 1.49f)
        {
            screenAspect = ScreenRatio.Ratio43;
            return;
        }

        if (screenAspectRaw > 1.49f && screenAspectRaw <= 1.59f)
        {
            screenAspect = ScreenRatio.Ratio32;
            return;
        }

        if (screenAspectRaw > 1.59f && screenAspectRaw <= 1.74f)
        {
            screenAspect = ScreenRatio.Ratio1610;
            return;
        }

        // 16:9 screens, at about 1.78, land here, as does anything wider.
        if (screenAspectRaw > 1.74f)
        {
            screenAspect = ScreenRatio.Ratio169;
            return;
        }

        screenAspect = ScreenRatio.Ratio43;
    }
	
	public static bool IsConnected()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }

    public static bool SupportsShadows()
    {
        return SystemInfo.supportsShadows;
    }

    public static bool IsHardwareDecent()
    {
		// Returns false only when the model string contains "iPhone2" or "iPhone3".
		return !(SystemInfo.deviceModel.Contains("iPhone2") || SystemInfo.deviceModel.Contains("iPhone3"));
	}
	
	public static bool lowMemoryDevice
    {
        // Defaults to true when the key has never been stored.
        get { return PlayerPrefs.GetInt("lowMemoryDevice", 1) == 1; }
        set
        {
            if (value)
                PlayerPrefs.SetInt("lowMemoryDevice", 1);
            else
                PlayerPrefs.SetInt("lowMemoryDevice", 0);
            // Writes the flag to disk at once instead of waiting for the application to quit.
            PlayerPrefs.Save();
        }
    }
	
}
