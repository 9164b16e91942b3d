// Stands in for the Unity engine: levels, the player's preferences file and text resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine {
	public static class Application {
		public static string loadedLevelName { get; internal set; } = "";
		public static int targetFrameRate { get; set; } = -1;
		public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;
		/// <summary>Settable so that a host or test can go offline.</summary>
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		/// <summary>Quit only sets this; the host decides what to do.</summary>
		public static bool quitRequested { get; private set; }

		/// <summary>Destroys every object not kept by DontDestroyOnLoad, then runs the scene's builder.</summary>
		public static void LoadLevel(string name) {
			Action build;
			if (name == null || !Engine.scenes.TryGetValue(name, out build))
				throw new ArgumentException("Level '" + name + "' has no builder: register it with Engine.AddScene.");
			foreach (GameObject g in Engine.objects.ToArray()) if (g.transform.par is null && !g.keep) Engine.DestroyNow(g);
			loadedLevelName = name;
			build();
		}
		/// <summary>The level loads at the end of the next frame.</summary>
		public static AsyncOperation LoadLevelAsync(string name) {
			if (name == null || !Engine.scenes.ContainsKey(name))
				throw new ArgumentException("Level '" + name + "' has no builder: register it with Engine.AddScene.");
			Engine.loading = new AsyncOperation();
			Engine.loadingLevel = name;
			Engine.loadingFrame = Engine.frame;
			return Engine.loading;
		}
		/// <summary>Opens nothing.</summary>
		public static void OpenURL(string url) { }
		public static void Quit() { quitRequested = true; }
		internal static void Reset() { loadedLevelName = ""; quitRequested = false; }
	}

	/// <summary>Values by key, written by Save to PlayerPrefs.txt in Folder (one "key TAB type TAB value" a line).</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		static string folder;
		/// <summary>Setting it loads what that folder holds; null keeps the values in memory only.</summary>
		public static string Folder {
			get { return folder; }
			set {
				folder = value;
				prefs.Clear();
				if (value == null || !File.Exists(FilePath)) return;
				foreach (string line in File.ReadAllLines(FilePath)) {
					string[] p = line.Split('\t');
					if (p.Length != 3) continue;
					string key = Unescape(p[0]);
					if (p[1] == "int") prefs[key] = int.Parse(p[2], CultureInfo.InvariantCulture);
					else if (p[1] == "float") prefs[key] = float.Parse(p[2], CultureInfo.InvariantCulture);
					else prefs[key] = Unescape(p[2]);
				}
			}
		}
		static string FilePath { get { return Path.Combine(folder, "PlayerPrefs.txt"); } }

		public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value ?? ""; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { prefs.Remove(key); }
		public static void DeleteAll() { prefs.Clear(); }
		public static void Save() {
			if (folder == null) return;
			Directory.CreateDirectory(folder);
			var sb = new StringBuilder();
			foreach (var kv in prefs) {
				string type = kv.Value is int ? "int" : kv.Value is float ? "float" : "string";
				string value = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : kv.Value is int i ? i.ToString(CultureInfo.InvariantCulture) : Escape((string)kv.Value);
				sb.Append(Escape(kv.Key)).Append('\t').Append(type).Append('\t').Append(value).Append('\n');
			}
			File.WriteAllText(FilePath, sb.ToString());
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s) {
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length) { c = s[++i]; c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c; }
				sb.Append(c);
			}
			return sb.ToString();
		}
	}

	public static class Resources {
		/// <summary>The TextAsset of Resources/path.txt beside the running program, or null.</summary>
		public static Object Load(string path) {
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) } : null;
		}
	}

	public class TextAsset : Object {
		public string text { get; internal set; }
	}
}
