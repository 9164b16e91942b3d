// Stands in for the Unity engine: a scene object with its transform and components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, keep, prefab;
		readonly Transform tr;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		/// <summary>A new active object at the root of the scene, with a Transform only.</summary>
		public GameObject(string name) {
			this.name = name;
			tr = new Transform();
			Attach(tr);
			Engine.objects.Add(this);
		}
		internal void Attach(Component c) { c.go = this; components.Add(c); }

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (tr.par is null || tr.par.go.activeInHierarchy); } }

		/// <summary>Activating sends Awake (the first time) and OnEnable; deactivating sends
		/// OnDisable and stops the scripts' invokes and coroutines.</summary>
		public void SetActive(bool value) {
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.ActiveChanged(this, !was);
		}
		public void SetActiveRecursively(bool state) {
			SetActive(state);
			foreach (Transform t in tr.kids.ToArray()) t.go.SetActiveRecursively(state);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		/// <summary>On an active object the script's Awake and OnEnable run at once.</summary>
		public Component AddComponent(Type componentType) {
			Component c = (Component)Activator.CreateInstance(componentType, true);
			Attach(c);
			if (c is MonoBehaviour b && activeInHierarchy) Engine.Wake(b);
			return c;
		}

		/// <summary>The first component that is of the type or implements it.</summary>
		public Component GetComponent(Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() { return GetComponent(typeof(T)) is T t ? t : default(T); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		/// <summary>This object's and its active descendants' components.</summary>
		public T[] GetComponentsInChildren<T>() {
			var list = new List<T>(components.OfType<T>());
			foreach (Transform t in tr.kids) if (t.go.active) list.AddRange(t.go.GetComponentsInChildren<T>());
			return list.ToArray();
		}

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		/// <summary>The first active object of that name.</summary>
		public static GameObject Find(string name) {
			foreach (GameObject g in Engine.objects) if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag) {
			foreach (GameObject g in Engine.objects) if (g.tag == tag && g.activeInHierarchy) return g;
			return null;
		}
	}
}
