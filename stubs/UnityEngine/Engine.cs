// Stands in for the Unity engine: the frame loop (the stand-in's own API, see README), Time and the
// yield instructions of coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Time {
		internal static double now;
		/// <summary>The frame's seconds times timeScale.</summary>
		public static float deltaTime { get; internal set; }
		/// <summary>Scaled seconds since the start.</summary>
		public static float time { get { return (float)now; } }
		public static float timeScale { get; set; } = 1f;
	}

	public class YieldInstruction { }
	/// <summary>Waits that many seconds of scaled time.</summary>
	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	/// <summary>A running coroutine; yielding it waits until it ends.</summary>
	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal object wait;
		internal double until;
		internal int frame;
		internal bool done;
	}
	public class AsyncOperation : YieldInstruction {
		public bool isDone { get; internal set; }
	}

	public static class Engine {
		internal sealed class Pending { public MonoBehaviour owner; public string name; public double due; public float rate; }
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly HashSet<string> logged = new HashSet<string>();
		internal static int frame;
		static GameObject mouseTarget;
		internal static AsyncOperation loading;
		internal static string loadingLevel;
		internal static int loadingFrame;

		/// <summary>Registers the builder that Application.LoadLevel(name) runs.</summary>
		public static void AddScene(string name, Action build) { scenes[name] = build; }

		/// <summary>Makes a new object a prefab: it stays out of the scene (inactive, no Awake) and
		/// Instantiate gives active copies. Call it before adding components.</summary>
		public static void MakePrefab(GameObject prefab) { prefab.SetActive(false); prefab.prefab = true; }

		/// <summary>One frame of that many unscaled seconds.</summary>
		public static void Step(float seconds) {
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.now += Time.deltaTime;
			Input.NextFrame();
			foreach (MonoBehaviour b in Scripts()) if (!b.started && Runs(b)) { b.started = true; Send(b, "Start"); }
			foreach (GameObject g in objects) if (g.activeInHierarchy) foreach (Component c in g.components) if (c is Rigidbody r) Fall(r);
			Mouse();
			foreach (MonoBehaviour b in Scripts()) if (b.started && Runs(b)) Send(b, "Update");
			foreach (Pending i in invokes.ToArray()) {
				if (!invokes.Contains(i) || Time.now + 1e-6 < i.due) continue;
				if (i.owner.destroyed || !i.owner.go.activeInHierarchy) { invokes.Remove(i); continue; }
				if (i.rate >= 0) i.due += Math.Max(i.rate, 1e-4f); else invokes.Remove(i);
				Send(i.owner, i.name);
			}
			foreach (Coroutine c in routines.ToArray()) {
				if (c.done || c.frame == frame) continue;
				object w = c.wait;
				if (w is WaitForSeconds ? Time.now + 1e-6 < c.until : w is Coroutine cw ? !cw.done : w is AsyncOperation op && !op.isDone) continue;
				Advance(c);
			}
			foreach (MonoBehaviour b in Scripts()) if (b.started && Runs(b)) Send(b, "LateUpdate");
			foreach (var d in doomed.ToArray())
				if (d.Value <= Time.now + 1e-6) { doomed.Remove(d); DestroyNow(d.Key); }
			if (loading != null && loadingFrame < frame) {
				AsyncOperation op = loading;
				loading = null;
				Application.LoadLevel(loadingLevel);
				op.isDone = true;
			}
		}

		/// <summary>Frames of 1/30 s until that many seconds have passed.</summary>
		public static void Run(float seconds) {
			for (double t = 0; t < seconds - 1e-6; t += 1 / 30.0) Step(1 / 30f);
		}

		/// <summary>Forgets every object, invoke, coroutine, input and time; scene builders stay.</summary>
		public static void Reset() {
			foreach (GameObject g in objects) {
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			objects.Clear(); invokes.Clear(); routines.Clear(); doomed.Clear();
			loading = null; mouseTarget = null; frame = 0;
			Input.Clear();
			Time.now = 0; Time.deltaTime = 0; Time.timeScale = 1f;
			Application.Reset();
		}

		static List<MonoBehaviour> Scripts() {
			var list = new List<MonoBehaviour>();
			foreach (GameObject g in objects) foreach (Component c in g.components) if (c is MonoBehaviour b) list.Add(b);
			return list;
		}
		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.on && b.awoken && b.go.activeInHierarchy; }

		/// <summary>Gravity, then drag (velocity times 1 - drag * deltaTime); a body that would pass the
		/// collider below it rests on it (position on the hit, velocity zero). The ray starts just above
		/// the position, inside the body's own collider, so it misses that one.</summary>
		static void Fall(Rigidbody r) {
			float dt = Time.deltaTime;
			Vector3 v = (r.velocity + Vector3.down * (9.81f * dt)) * Math.Max(0, 1 - r.drag * dt), p = r.transform.position;
			if (v.y < 0 && Physics.Raycast(new Ray(p + Vector3.up * 0.01f, Vector3.down), out RaycastHit hit, 0.01f - v.y * dt)) { p = hit.point; v = Vector3.zero; }
			else p += v * dt;
			r.transform.position = p;
			r.velocity = v;
		}

		/// <summary>OnMouseDown/Drag/Up for the collider under the mouse, seen from the deepest camera first.</summary>
		static void Mouse() {
			if (Input.GetMouseButtonDown(0)) {
				mouseTarget = null;
				var cams = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Camera>()).Where(c => c.enabled).OrderByDescending(c => c.depth);
				foreach (Camera cam in cams)
					if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit hit)) { mouseTarget = hit.collider.go; break; }
				SendAll(mouseTarget, "OnMouseDown");
			} else if (Input.GetMouseButton(0)) SendAll(mouseTarget, "OnMouseDrag");
			else if (Input.GetMouseButtonUp(0)) { SendAll(mouseTarget, "OnMouseUp"); mouseTarget = null; }
		}
		static void SendAll(GameObject g, string message) {
			if (g) foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour b && Runs(b)) Send(b, message);
		}

		internal static MethodInfo Find(Type type, string name) {
			string key = type.FullName + ":" + name;
			if (methods.TryGetValue(key, out MethodInfo m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			return methods[key] = m;
		}
		/// <summary>Calls the method of that name if the script has one; an exception is written to
		/// standard error (once per kind) and the frame goes on, as in Unity.</summary>
		internal static object Call(MonoBehaviour b, string name) {
			MethodInfo m = Find(b.GetType(), name);
			if (m == null) return null;
			try { return m.Invoke(b, null); }
			catch (TargetInvocationException e) { Log(e.InnerException, b.GetType().Name + "." + name); return null; }
		}
		/// <summary>Calls a message; an IEnumerator it returns runs as a coroutine.</summary>
		internal static void Send(MonoBehaviour b, string name) {
			if (Call(b, name) is IEnumerator e) StartCoroutine(b, e, null);
		}
		static void Log(Exception e, string where) {
			if (!logged.Add(where + e.GetType() + e.Message)) return;
			string text = e.ToString();
			int cut = text.IndexOf("   at System.Reflection.");
			Console.Error.WriteLine("Exception in " + where + ": " + (cut > 0 ? text.Substring(0, cut).TrimEnd() : text));
		}

		/// <summary>Awake the first time, then OnEnable if enabled (the object must be active).</summary>
		internal static void Wake(MonoBehaviour b) {
			if (b.destroyed || !b.go.activeInHierarchy) return;
			if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
			if (b.on && !b.destroyed && b.go.activeInHierarchy) Send(b, "OnEnable");
		}
		internal static void ActiveChanged(GameObject g, bool on) {
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour b) {
					if (on) Wake(b);
					else if (b.awoken && !b.destroyed) {
						if (b.on) Send(b, "OnDisable");
						b.CancelInvoke();
						b.StopAllCoroutines();
					}
				}
			foreach (Transform t in g.transform.kids.ToArray()) if (t.go.active) ActiveChanged(t.go, on);
		}

		internal static void AddInvoke(MonoBehaviour b, string name, float time, float rate) {
			invokes.Add(new Pending { owner = b, name = name, due = Time.now + time, rate = rate });
		}
		internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine, string name) {
			var c = new Coroutine { owner = b, routine = routine, name = name };
			if (b.destroyed || !b.go.activeInHierarchy || routine == null) { c.done = true; return c; }
			routines.Add(c);
			Advance(c);
			return c;
		}
		static void Advance(Coroutine c) {
			c.frame = frame;
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Log(e, c.owner.GetType().Name + " coroutine"); more = false; }
			if (!more) { Stop(c); return; }
			c.wait = c.routine.Current;
			if (c.wait is WaitForSeconds w) c.until = Time.now + w.seconds;
		}
		internal static void Stop(Coroutine c) { c.done = true; routines.Remove(c); }

		internal static void QueueDestroy(Object o, double delay) { doomed.Add(new KeyValuePair<Object, double>(o, Time.now + delay)); }
		/// <summary>OnDisable and OnDestroy, then the object and its children count as null.</summary>
		internal static void DestroyNow(Object o) {
			if (o.destroyed || o is Transform) return;
			if (o is GameObject g) {
				if (g.activeInHierarchy) ActiveChanged(g, false);
				Kill(g);
				if (g.transform.par is not null) g.transform.par.kids.Remove(g.transform);
			} else if (o is Component c) {
				if (c is MonoBehaviour b && b.awoken) {
					if (b.on && c.go.activeInHierarchy) Send(b, "OnDisable");
					Send(b, "OnDestroy");
					b.CancelInvoke();
					b.StopAllCoroutines();
				}
				c.go.components.Remove(c);
				c.destroyed = true;
			} else o.destroyed = true;
		}
		static void Kill(GameObject g) {
			foreach (Component c in g.components.ToArray()) {
				if (c is MonoBehaviour b && b.awoken && !b.destroyed) { Send(b, "OnDestroy"); b.CancelInvoke(); b.StopAllCoroutines(); }
				c.destroyed = true;
			}
			foreach (Transform t in g.transform.kids.ToArray()) Kill(t.go);
			g.destroyed = true;
			objects.Remove(g);
		}
	}
}
