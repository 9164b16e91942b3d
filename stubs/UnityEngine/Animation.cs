// Stands in for the Unity engine: animation and sound only hold state here; bodies fall (Engine.Step).
namespace UnityEngine {
	/// <summary>Play records the state; nothing moves.</summary>
	public class Animator : Behaviour {
		public float speed = 1f;
		public string state { get; private set; }
		public void Play(string stateName) { state = stateName; }
	}

	public class AudioClip : Object {
		/// <summary>Seconds; settable so that a host can give a placeholder clip a length.</summary>
		public float length { get; set; }
	}

	/// <summary>Play sets isPlaying and Stop clears it; nothing is heard.</summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	/// <summary>Falls under gravity, slowed by drag, onto the collider below it (Engine.Step).</summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
		public float drag, angularDrag = 0.05f;
	}
}
