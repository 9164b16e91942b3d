// The host's part (Unity's scene files): registers a builder for each scene the game loads and
// holds the helpers the builders share.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Scene builders. A builder makes its roots inactive, adds and wires the components, then
/// activates the roots, so every Awake sees its fields set, as after a scene file is read.
/// </summary>
public static class Scenes
{
	/// <summary>The loading scene's name (menu-a's MissionArmory loads it).</summary>
	public const string Loading = "Loading";
	public const string Tutorial = "Level_01_Tunnel_bis";

	static readonly List<Component> parts = new List<Component>();
	static readonly List<GameObject> roots = new List<GameObject>();
	static readonly List<GameObject> prefabs = new List<GameObject>();
	static readonly Dictionary<Component, GameObject> homes = new Dictionary<Component, GameObject>();
	static readonly HashSet<int> used = new HashSet<int>();
	static readonly Dictionary<GameObject, Vector3> slides = new Dictionary<GameObject, Vector3>();

	/// <summary>Registers every scene; the builders stay registered across Engine.Reset.</summary>
	public static void Register()
	{
		Engine.AddScene("Intro_level1", IntroScene.Build);
		Engine.AddScene("Menu3.0", MenuScene.Build);
		Engine.AddScene(Loading, LoadingScene.Build);
		Engine.AddScene(Tutorial, MissionScene.Build);
		foreach (string name in MissionScene.Names())
			Engine.AddScene(name, MissionScene.Build);
	}

	// ---- building ----

	internal static void Begin()
	{
		parts.Clear(); roots.Clear(); prefabs.Clear(); used.Clear(); slides.Clear(); homes.Clear();
	}

	/// <summary>Wires what the builder left empty, then activates the scene's roots in order.</summary>
	internal static void End()
	{
		foreach (KeyValuePair<GameObject, Vector3> s in slides)
			s.Key.transform.position += s.Value;
		for (int i = 0; i < parts.Count; i++)
			Fill(parts[i]);
		foreach (GameObject r in roots)
			r.SetActive(true);
		parts.Clear(); roots.Clear(); prefabs.Clear();
	}

	/// <summary>A root object, activated by End.</summary>
	internal static GameObject Root(string name, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		go.transform.position = new Vector3(x, y, z);
		roots.Add(go);
		return go;
	}

	/// <summary>The object, made inactive, as a scene file leaves what its scripts show later.</summary>
	internal static GameObject Hide(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	/// <summary>A prefab: an inactive root that only Instantiate copies.</summary>
	internal static GameObject Prefab(string name)
	{
		GameObject go = new GameObject(name);
		Engine.MakePrefab(go);
		prefabs.Add(go);
		return go;
	}

	/// <summary>A child at a local position.</summary>
	internal static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	internal static T Add<T>(GameObject go) where T : Component
	{
		T c = go.AddComponent<T>();
		parts.Add(c);
		return c;
	}

	internal static T Add<T>(string name, GameObject parent, float x = 0, float y = 0, float z = 0) where T : Component
	{
		return Add<T>(Obj(name, parent, x, y, z));
	}

	internal static TextMesh Text(string name, GameObject parent, float x = 0, float y = 0, string text = "")
	{
		TextMesh t = Add<TextMesh>(name, parent, x, y);
		t.text = text;
		return t;
	}

	internal static GameObject Box(GameObject go, float w, float h, float d = 10)
	{
		go.AddComponent<BoxCollider>().size = new Vector3(w, h, d);
		return go;
	}

	/// <summary>
	/// Next free GUI spot (world) for a tap target under parent: a grid of 15 x 13 spots over
	/// x -488..184, y 352..-80, each used once a scene. Under a sliding book (Slide) only the
	/// columns that its hidden place puts off screen are used. Lists and swipe rows use the rest.
	/// </summary>
	internal static Vector3 Cell(GameObject parent)
	{
		Vector3 shift = Vector3.zero;
		for (Transform t = parent != null ? parent.transform : null; t != null; t = t.parent)
			if (slides.ContainsKey(t.gameObject))
			{
				shift = slides[t.gameObject];
				break;
			}
		for (int c = 0; c < 15 * 13; c++)
		{
			Vector3 p = new Vector3(-488 + (c % 15) * 48, 352 - (c / 15) * 36, -10);
			bool off = Mathf.Abs(shift.y) > 800 || shift.x < 0 && p.x + shift.x < -540 || shift.x > 0 && p.x + shift.x > 540 || shift == Vector3.zero;
			if (!used.Contains(c) && off && (Mathf.Abs(p.x) > 30 || Mathf.Abs(p.y) > 30))
			{
				used.Add(c);
				return p;
			}
		}
		throw new System.InvalidOperationException("no free GUI spot for a child of " + parent.name);
	}

	/// <summary>Where Fill puts c's blank parts (a pane's book), instead of under c's own object.</summary>
	internal static T Home<T>(T c, GameObject parent) where T : Component
	{
		homes[c] = parent;
		return c;
	}

	/// <summary>A book or pane that slides: built at its shown place, moved by shift when End runs.</summary>
	internal static GameObject Slide(GameObject go, float dx, float dy)
	{
		slides[go] = new Vector3(dx, dy, 0);
		return go;
	}

	/// <summary>A tap target of class T at the next free spot; T is an IClickable or a Button.</summary>
	internal static T Tap<T>(string name, GameObject parent, float x0 = 0, float y0 = 0) where T : Component
	{
		GameObject go = Obj(name, parent);
		go.transform.position = Cell(parent) + new Vector3(x0, y0, 0);
		Box(go, 44, 32);
		return Add<T>(go);
	}

	/// <summary>A Button calling control.method by name, as the first commit's buttons do.</summary>
	internal static GameObject Btn(string name, GameObject parent, MonoBehaviour control, string method, float x0 = 0, float y0 = 0)
	{
		Button b = Tap<Button>(name, parent, x0, y0);
		b.control = control;
		b.methodToCall = method;
		return b.gameObject;
	}

	/// <summary>The item shop's six buy buttons (the menu's items tab and the mission's shop).</summary>
	internal static void ItemButtons(GameObject parent)
	{
		Tap<Buy1Grenade>("Buy1Grenade", parent);
		Tap<Buy3Grenade>("Buy3Grenade", parent);
		Tap<Buy10Grenade>("Buy10Grenade", parent);
		Tap<Buy1Medkit>("Buy1Medkit", parent);
		Tap<Buy3Medkit>("Buy3Medkit", parent);
		Tap<Buy10Medkit>("Buy10Medkit", parent);
	}

	/// <summary>An orthographic GUI camera (design height 768) looking along +z, with the Clicker.</summary>
	internal static Camera GuiCamera(GameObject parent, string tag, float x, float y)
	{
		GameObject go = Obj("GUICamera", parent);
		go.transform.position = new Vector3(x, y, -500);
		if (tag != null)
			go.tag = tag;
		Camera cam = go.AddComponent<Camera>();
		cam.orthographic = true;
		cam.orthographicSize = 384;
		Clicker clicker = Add<Clicker>(go);
		clicker.layerMask = -1;
		return cam;
	}

	/// <summary>
	/// A popup's full-screen backdrop, so taps reach only its own buttons, which lie before it;
	/// a higher layer lies nearer the camera.
	/// </summary>
	internal static void Modal(GameObject popup, int layer)
	{
		popup.transform.position = new Vector3(0, 0, -40 * layer);
		Box(popup, 4000, 4000);
	}

	/// <summary>A music or sound source that follows Global's settings.</summary>
	internal static SoundAudioSource Sound(string name, GameObject parent, bool music)
	{
		SoundAudioSource s = ((AudioSource)Leaf(typeof(AudioSource), name, parent)).GetComponent<SoundAudioSource>();
		s.Music = music;
		return s;
	}

	internal static T[] Many<T>(int n, Func<int, T> make)
	{
		T[] a = new T[n];
		for (int i = 0; i < n; i++)
			a[i] = make(i);
		return a;
	}

	// ---- wiring ----

	static readonly Assembly game = typeof(MenuController).Assembly;

	static bool InPrefab(Component c)
	{
		return prefabs.Contains(c.transform.root.gameObject);
	}

	/// <summary>The scene's one component of type t (outside prefabs), or null.</summary>
	static Component Find(Type t)
	{
		foreach (Component c in parts)
			if (t.IsInstanceOfType(c) && !InPrefab(c))
				return c;
		return null;
	}

	/// <summary>
	/// Unity's defaults for what a scene file leaves unset (empty arrays and strings, new
	/// serializable objects), the scene's own controllers for references to them, and blank
	/// children (texts, sprites, sounds, plain objects) and placeholder assets for the rest.
	/// </summary>
	static void Fill(Component c)
	{
		Type type = c.GetType();
		if (type.Assembly != game)
			return;
		GameObject home = homes.ContainsKey(c) ? homes[c] : c.gameObject;
		foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.IsInitOnly || f.IsDefined(typeof(HideInInspector), false) || f.DeclaringType.Assembly != game)
				continue;
			if (f.GetValue(c) != null)
				continue;
			Type t = f.FieldType;
			object n = null;
			if (t == typeof(string)) n = "";
			else if (t.IsArray) n = Array.CreateInstance(t.GetElementType(), 0);
			else if (t == typeof(GameObject)) n = Blank(f.Name, home);
			else if (t.Assembly == game && typeof(Component).IsAssignableFrom(t)) n = Find(t);
			else if (typeof(Component).IsAssignableFrom(t)) n = Leaf(t, f.Name, home);
			else if (t == typeof(Sprite)) n = new Sprite();
			else if (t == typeof(Texture2D)) n = new Texture2D();
			else if (t == typeof(AudioClip)) n = new AudioClip();
			else if (t == typeof(AnimationCurve)) n = new AnimationCurve();
			else if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
				n = Activator.CreateInstance(t);
			if (n != null)
				f.SetValue(c, n);
		}
	}

	/// <summary>A plain child with a sprite, so fades and colour changes have something to act on.</summary>
	internal static GameObject Blank(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	static object Leaf(Type t, string name, GameObject parent)
	{
		if (t == typeof(Camera) || typeof(Collider).IsAssignableFrom(t))
			return null;
		if (t == typeof(Transform))
			return Obj(name, parent).transform;
		if (t == typeof(Renderer) || t.IsAbstract)
			t = typeof(SpriteRenderer);
		GameObject go = Obj(name, parent);
		Component c = (Component)typeof(GameObject).GetMethod("AddComponent", Type.EmptyTypes).MakeGenericMethod(t).Invoke(go, null);
		AudioSource a = c as AudioSource;
		if (a != null)
		{
			// A scene's sound effects follow the sound setting, as its music does.
			a.clip = new AudioClip();
			go.AddComponent<SoundAudioSource>();
		}
		return c;
	}

	internal static AudioSource[] Sounds(GameObject parent, string name, int n)
	{
		return Many(n, i => (AudioSource)Leaf(typeof(AudioSource), name + i, parent));
	}
}
