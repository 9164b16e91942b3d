// Stands in for the Unity engine: the base of every engine object, with Instantiate, Destroy and
// the destroyed-is-null comparison.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {
	public class Object {
		string objName;
		internal bool destroyed;
		public virtual string name { get { return objName; } set { objName = value; } }

		static bool Dead(Object o) { return o is null || o.destroyed; }
		public static implicit operator bool(Object o) { return !Dead(o); }
		/// <summary>A destroyed object equals null, as in Unity.</summary>
		public static bool operator ==(Object a, Object b) {
			bool da = Dead(a), db = Dead(b);
			return da || db ? da && db : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		/// <summary>Removes the object at the end of the frame (a GameObject with its children).</summary>
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (!Dead(obj)) Engine.QueueDestroy(obj, t); }
		public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
		public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }
		/// <summary>Keeps the object's root across Application.LoadLevel.</summary>
		public static void DontDestroyOnLoad(Object target) {
			GameObject g = target as GameObject ?? (target as Component)?.gameObject;
			if (!Dead(g)) g.transform.root.gameObject.keep = true;
		}

		/// <summary>The first live component of type T on an active object.</summary>
		public static T FindObjectOfType<T>() where T : Object {
			foreach (GameObject g in Engine.objects.ToArray())
				if (g.activeInHierarchy) foreach (Component c in g.components) if (c is T t) return t;
			return null;
		}

		/// <summary>Every live component of type T on active objects (T = GameObject: the active objects).</summary>
		public static T[] FindObjectsOfType<T>() where T : Object {
			var list = new List<T>();
			foreach (GameObject g in Engine.objects.ToArray())
				if (g.activeInHierarchy) {
					if (g is T o) list.Add(o);
					foreach (Component c in g.components) if (c is T t) list.Add(t);
				}
			return list.ToArray();
		}

		public static Object Instantiate(Object original) { return Clone(original, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Clone(original, new KeyValuePair<Vector3, Quaternion>(position, rotation));
		}

		/// <summary>A GameObject (or a component's GameObject) is copied with its children and
		/// components; references inside the copied hierarchy point to the copies.</summary>
		static Object Clone(Object original, KeyValuePair<Vector3, Quaternion>? at) {
			if (Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src is null) {
				Object copy = (Object)RuntimeHelpers.GetUninitializedObject(original.GetType());
				CopyFields(original, copy, null, true);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(src, map);
			foreach (var kv in map) if (kv.Key is Component) CopyFields(kv.Key, kv.Value, map, false);
			root.name = src.name + "(Clone)";
			root.transform.position = at.HasValue ? at.Value.Key : src.transform.position;
			root.transform.rotation = at.HasValue ? at.Value.Value : src.transform.rotation;
			if (root.activeSelf) Engine.ActiveChanged(root, true);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map) {
			GameObject g = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			g.active = src.active || src.prefab;
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.SetLocal(src.transform);
			foreach (Component c in src.components)
				if (!(c is Transform)) {
					Component k = (Component)Activator.CreateInstance(c.GetType(), true);
					g.Attach(k);
					map[c] = k;
				}
			foreach (Transform t in src.transform.kids) {
				Transform k = CloneTree(t.go, map).transform;
				k.par = g.transform;
				g.transform.kids.Add(k);
			}
			return g;
		}

		static readonly Type[] engineTypes = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };

		/// <summary>Copies every instance field; arrays and lists are new, their elements remapped.</summary>
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map, bool all) {
			if (from is Behaviour b) ((Behaviour)to).on = b.on;
			for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType) {
				if (!all && Array.IndexOf(engineTypes, t) >= 0) continue;
				// Every declared instance field is copied, private and non-serialized ones
				// included, and dictionaries become new dictionaries with the same entries.
				// Unity's Instantiate copies only serialized fields (public, or marked
				// SerializeField, of serializable types) and leaves the rest at their initial
				// values.
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = Remap(f.GetValue(from), map);
					// Each copied Renderer gets its own new Material here, whereas in Unity the
					// copy keeps referring to the same materials as the original.
					if (t == typeof(Renderer) && v is Material m) v = new Material(m);
					f.SetValue(to, v);
				}
			}
			if (all) to.destroyed = false;
		}

		static object Remap(object v, Dictionary<Object, Object> map) {
			if (v is Object o) return map != null && map.TryGetValue(o, out Object k) ? k : o;
			if (v is Array a) {
				Array c = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) c.SetValue(Remap(a.GetValue(i), map), i);
				return c;
			}
			if (v is IList l && v.GetType().IsGenericType) {
				IList c = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in l) c.Add(Remap(e, map));
				return c;
			}
			if (v is IDictionary && v.GetType().IsGenericType) return Activator.CreateInstance(v.GetType(), v);
			return v;
		}
	}
}
