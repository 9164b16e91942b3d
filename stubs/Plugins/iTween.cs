// Stands in for the iTween plug-in (tweening). Each tweened object gets one iTween component that
// runs its tweens over frames on scaled time: position (world, or local with "islocal"), scale and
// alpha. At the end a tween sets the exact target and sends "oncomplete" to the object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutQuad, easeInCubic, easeOutCubic, easeInQuint, easeOutQuint, easeOutExpo }

	enum Kind { Move, Scale, Fade }

	class Tween
	{
		public Kind kind;
		public bool local, started;
		public float time, delay, elapsed;
		public EaseType ease;
		public Vector3 from, to;
		public string oncomplete;
	}

	List<Tween> tweens = new List<Tween>();

	/// <summary>The arguments by name, names taken in any case.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	/// <summary>Moves to "position" (local with "islocal" true) over "time" seconds.</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Add(target, Kind.Move, args, (Vector3)Arg(args, "position"));
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Add(target, Kind.Scale, args, (Vector3)Arg(args, "scale"));
	}

	/// <summary>Fades the alpha of the object's and its children's colours to "alpha".</summary>
	public static void FadeTo(GameObject target, Hashtable args)
	{
		Add(target, Kind.Fade, args, new Vector3(Convert.ToSingle(Arg(args, "alpha")), 0, 0));
	}

	/// <summary>Ends every tween of the object where it stands, without oncomplete.</summary>
	public static void Stop(GameObject target)
	{
		iTween runner = target.GetComponent<iTween>();
		if (runner != null)
			runner.tweens.Clear();
	}

	static object Arg(Hashtable args, string name)
	{
		foreach (DictionaryEntry e in args)
			if (string.Equals(e.Key as string, name, StringComparison.OrdinalIgnoreCase))
				return e.Value;
		return null;
	}

	static void Add(GameObject target, Kind kind, Hashtable args, Vector3 to)
	{
		iTween runner = target.GetComponent<iTween>();
		if (runner == null)
			runner = target.AddComponent<iTween>();
		object ease = Arg(args, "easetype"), local = Arg(args, "islocal"), time = Arg(args, "time"), delay = Arg(args, "delay");
		runner.tweens.Add(new Tween {
			kind = kind, to = to,
			local = local != null && Convert.ToBoolean(local),
			time = time != null ? Convert.ToSingle(time) : 1f,
			delay = delay != null ? Convert.ToSingle(delay) : 0f,
			ease = ease is EaseType ? (EaseType)ease : ease != null ? (EaseType)Enum.Parse(typeof(EaseType), ease.ToString(), true) : EaseType.easeOutExpo,
			oncomplete = (string)Arg(args, "oncomplete"),
		});
	}

	void Update()
	{
		foreach (Tween t in tweens.ToArray())
		{
			if (!tweens.Contains(t))
				continue;
			if (!t.started)
			{
				t.delay -= Time.deltaTime;
				if (t.delay > 0)
					continue;
				// A tween that starts replaces the running one of its kind, as a new tween in iTween does.
				tweens.RemoveAll(o => o != t && o.started && o.kind == t.kind);
				t.started = true;
				t.from = Get(t);
				t.elapsed = -t.delay;
			}
			else
				t.elapsed += Time.deltaTime;
			float p = t.time > 0 ? Mathf.Clamp01(t.elapsed / t.time) : 1f;
			Set(t, p < 1f ? Vector3.LerpUnclamped(t.from, t.to, Ease(t.ease, p)) : t.to);
			if (p < 1f)
				continue;
			tweens.Remove(t);
			if (t.oncomplete != null)
				Send(t.oncomplete);
		}
	}

	static float Ease(EaseType e, float p)
	{
		switch (e)
		{
			case EaseType.easeOutQuad: return 1 - (1 - p) * (1 - p);
			case EaseType.easeInCubic: return p * p * p;
			case EaseType.easeOutCubic: return 1 - Mathf.Pow(1 - p, 3);
			case EaseType.easeInQuint: return Mathf.Pow(p, 5);
			case EaseType.easeOutQuint: return 1 - Mathf.Pow(1 - p, 5);
			case EaseType.easeOutExpo: return 1 - Mathf.Pow(2, -10 * p);
			default: return p;
		}
	}

	Vector3 Get(Tween t)
	{
		if (t.kind == Kind.Move)
			return t.local ? transform.localPosition : transform.position;
		if (t.kind == Kind.Scale)
			return transform.localScale;
		SpriteRenderer s = GetComponent<SpriteRenderer>();
		TextMesh m = GetComponent<TextMesh>();
		float a = s != null ? s.color.a : m != null ? m.color.a : renderer != null ? renderer.material.color.a : 1f;
		return new Vector3(a, 0, 0);
	}

	void Set(Tween t, Vector3 v)
	{
		if (t.kind == Kind.Move && t.local)
			transform.localPosition = v;
		else if (t.kind == Kind.Move)
			transform.position = v;
		else if (t.kind == Kind.Scale)
			transform.localScale = v;
		else
		{
			foreach (SpriteRenderer s in gameObject.GetComponentsInChildren<SpriteRenderer>())
				s.color = Alpha(s.color, v.x);
			foreach (TextMesh m in gameObject.GetComponentsInChildren<TextMesh>())
				m.color = Alpha(m.color, v.x);
			foreach (Renderer r in gameObject.GetComponentsInChildren<Renderer>())
				if (!(r is SpriteRenderer))
					r.material.color = Alpha(r.material.color, v.x);
		}
	}

	static Color Alpha(Color c, float a)
	{
		c.a = a;
		return c;
	}

	/// <summary>Calls the named method on each of the object's scripts that has it, as SendMessage does.</summary>
	void Send(string method)
	{
		foreach (MonoBehaviour b in gameObject.GetComponents<MonoBehaviour>())
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m != null)
				m.Invoke(b, null);
		}
	}
}
