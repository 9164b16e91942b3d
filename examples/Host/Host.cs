// The host's part (Unity's player): starts the game and hands it the player's finger, keys and time.
using System;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// What a player does, one call a command: Program reads them from standard input, tests call them.
/// </summary>
public static class Host
{
	public const float Frame = 1f / 30f;
	static Vector3 finger;

	/// <summary>Unity's first scene: one object with QuickLoader, which loads the intro.</summary>
	public static void Start()
	{
		new GameObject("QuickLoader").AddComponent<QuickLoader>();
		Engine.Step(Frame);
	}

	/// <summary>Finger down on the named object for one frame, up the next.</summary>
	public static bool Tap(string name)
	{
		if (!Aim(name))
			return false;
		Input.SetPointer(finger, true);
		Engine.Step(Frame);
		Input.SetPointer(finger, false);
		Engine.Step(Frame);
		return true;
	}

	/// <summary>Finger down on the named object and held there until Release.</summary>
	public static bool Touch(string name)
	{
		if (!Aim(name))
			return false;
		Input.SetPointer(finger, true);
		Engine.Step(Frame);
		return true;
	}

	public static void Release()
	{
		Input.SetPointer(finger, false);
		Engine.Step(Frame);
	}

	/// <summary>Only the back key (escape) is known.</summary>
	public static bool Key(string key)
	{
		if (!key.Equals("escape", StringComparison.OrdinalIgnoreCase))
			return false;
		Input.PressKey(KeyCode.Escape);
		Engine.Step(Frame);
		return true;
	}

	/// <summary>Runs frames of 1/30 s; a held finger stays down.</summary>
	public static void Wait(float seconds)
	{
		Engine.Run(seconds);
	}

	/// <summary>The loaded scene, the active texts (name: text), the balances and the level.</summary>
	public static string Show()
	{
		StringBuilder s = new StringBuilder();
		s.AppendLine("scene: " + Application.loadedLevelName);
		foreach (TextMesh t in Object.FindObjectsOfType<TextMesh>())
			if (!string.IsNullOrEmpty(t.text) && OnScreen(t.transform.position))
				s.AppendLine("  " + (t.transform.parent != null ? t.transform.parent.name + "/" : "") + t.gameObject.name + ": " + t.text.Replace("\n", " "));
		s.AppendLine("silver: " + Unibiller.GetCurrencyBalance("NormalCoins") + "  gold: " + Unibiller.GetCurrencyBalance("GoldCoins") + "  level: " + Global.Lvl
			+ (MenuController.IsTutorial ? "  tutorial page: " + MenuController.TutorialPage : "") + (Time.timeScale == 0 ? "  (time stopped)" : ""));
		return s.ToString();
	}

	/// <summary>
	/// Puts the finger on the named active object's screen spot, through the camera whose ray
	/// reaches it first, else through a GUI camera (touch areas without a collider).
	/// </summary>
	static bool Aim(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
		{
			Console.WriteLine("no active object named " + name);
			return false;
		}
		Camera best = null;
		foreach (Camera cam in Object.FindObjectsOfType<Camera>())
		{
			if (!cam.enabled)
				continue;
			Vector3 p = cam.WorldToScreenPoint(go.transform.position);
			if (p.z < 0 && !cam.orthographic)
				continue;
			RaycastHit hit;
			if (Physics.Raycast(cam.ScreenPointToRay(p), out hit) && Under(hit.transform, go.transform))
			{
				best = cam;
				break;
			}
			if (best == null || cam.orthographic && !best.orthographic)
				best = cam;
		}
		if (best == null)
		{
			Console.WriteLine("no camera sees " + name);
			return false;
		}
		finger = best.WorldToScreenPoint(go.transform.position);
		finger.z = 0;
		if (finger.x < 0 || finger.y < 0 || finger.x > Screen.width || finger.y > Screen.height)
			Console.WriteLine(name + " is off screen");
		return true;
	}

	/// <summary>Whether an enabled camera shows that point.</summary>
	static bool OnScreen(Vector3 p)
	{
		foreach (Camera cam in Object.FindObjectsOfType<Camera>())
		{
			Vector3 s = cam.WorldToScreenPoint(p);
			if (cam.enabled && s.z > 0 && s.x >= 0 && s.y >= 0 && s.x <= Screen.width && s.y <= Screen.height)
				return true;
		}
		return false;
	}

	static bool Under(Transform t, Transform root)
	{
		for (; t != null; t = t.parent)
			if (t == root)
				return true;
		return false;
	}
}
