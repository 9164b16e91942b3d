// Stands in for the Unity engine: components, behaviours, scripts (invokes and coroutines) and renderers.
using System;
using System.Collections;

namespace UnityEngine {
	public class Component : Object {
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go?.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponent<T>() { return go.GetComponent<T>(); }

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
	}

	public class Behaviour : Component {
		internal bool on = true;
		/// <summary>A script on an active object gets OnEnable/OnDisable when this changes.</summary>
		public bool enabled {
			get { return on; }
			set {
				if (on == value) return;
				on = value;
				if (this is MonoBehaviour b && b.awoken && !destroyed && go.activeInHierarchy) Engine.Send(b, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	/// <summary>The game's scripts. Messages (Awake, Start, Update, ...) are found by name, public or not.</summary>
	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		/// <summary>Calls the method by name after that many seconds of scaled time.</summary>
		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Engine.invokes.RemoveAll(i => ReferenceEquals(i.owner, this)); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.name == methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
		/// <summary>Only a coroutine started by name can be stopped by name.</summary>
		public Coroutine StartCoroutine(string methodName) {
			if (Engine.Find(GetType(), methodName) == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started: no such method on " + GetType().Name); return null; }
			return Engine.StartCoroutine(this, Engine.Call(this, methodName) as IEnumerator, methodName);
		}
		public void StopCoroutine(string methodName) {
			foreach (Coroutine c in Engine.routines.ToArray()) if (ReferenceEquals(c.owner, this) && c.name == methodName) Engine.Stop(c);
		}
		public void StopAllCoroutines() {
			foreach (Coroutine c in Engine.routines.ToArray()) if (ReferenceEquals(c.owner, this)) Engine.Stop(c);
		}
	}

	/// <summary>Draws nothing; keeps enabled and its own material.</summary>
	public class Renderer : Component {
		public bool enabled = true;
		Material mat;
		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
	}

	public class MeshRenderer : Renderer { }
}
