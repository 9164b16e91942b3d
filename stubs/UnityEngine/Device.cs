// Stands in for the Unity engine: the screen, the device and the Android bridge of a plain machine.
using System;

namespace UnityEngine {
	/// <summary>The game's design size, 1024 x 768 (4:3).</summary>
	public static class Screen {
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public static class SystemInfo {
		public static string deviceModel { get { return "Stand-in"; } }
		public static bool supportsShadows { get { return true; } }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum ThreadPriority { Low, BelowNormal, Normal, High }

	/// <summary>There is no Java side here: calls do nothing and answer the type's default.</summary>
	public class AndroidJavaClass {
		public AndroidJavaClass(string className) { }
		public void CallStatic(string method, params object[] args) { }
		public T CallStatic<T>(string method, params object[] args) { return default(T); }
	}

	/// <summary>Writes to standard error.</summary>
	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}
}
