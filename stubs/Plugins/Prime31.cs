// Stands in for the Prime31 social plug-in for Android (Facebook and Twitter sign-in and sharing).
// No service is reached: the user is never signed in, and login and share dialogs raise no event.
using System;
using System.Collections.Generic;

public static class FacebookAndroid
{
	public static void init(bool printKeyHash) { }
	public static bool isSessionValid() { return false; }
	public static void loginWithPublishPermissions(string[] permissions) { }
	public static void showFacebookShareDialog(Dictionary<string, object> parameters) { }
}

public static class FacebookManager
{
	public static event Action sessionOpenedEvent;
	public static event Action<string> dialogCompletedWithUrlEvent;
	public static event Action<Dictionary<string, object>> shareDialogSucceededEvent;
}

public static class TwitterAndroid
{
	public static void init(string consumerKey, string consumerSecret, string callbackUrlScheme) { }
	public static bool isLoggedIn() { return false; }
	public static void postStatusUpdate(string status) { }
	public static void showLoginDialog(bool useExternalBrowserForAuthentication) { }
}

public static class TwitterManager
{
	public static event Action<string> loginSucceededEvent;
	public static event Action<object> requestDidFinishEvent;
}

namespace Prime31
{
	public static class Utils
	{
		/// <summary>Writes the object to the engine's log.</summary>
		public static void logObject(object obj) { UnityEngine.Debug.Log(obj); }
	}
}

/// <summary>The plug-in's REST helpers; the game imports the namespace and uses none of it.</summary>
namespace P31RestKit { }
