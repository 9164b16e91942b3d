/*
 * A thin static bridge to an Android Java class, created once in the static constructor. Each
 * method calls one static Java method on it; both Show variants call "_show" with different
 * argument lists and return its bool result.
 */
using UnityEngine;

public static class RatingAndroid
{
	private static AndroidJavaClass pluginClass;
	
	static RatingAndroid()
	{
		pluginClass = new AndroidJavaClass("com.zemariamm.appirater.AppiraterBase");
	}
	
	public static bool Show(string shopType, string samsungProductID)
	{
		bool shown = false;
		shown = pluginClass.CallStatic<bool>("_show", shopType, samsungProductID);
		return shown;
	}
	
	public static bool ShowWithManualLink(string marketManualLink)
	{
		bool shown = false;
		shown = pluginClass.CallStatic<bool>("_show", marketManualLink);
		return shown;
	}
	
	public static void SetCallbackName(string name)
	{
		pluginClass.CallStatic("_setCallbackName", name);
	}
}
