// Stands in for the Unity engine: animation, sound and bodies only hold state here.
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

	/// <summary>Holds its values; the stand-in simulates no physics.</summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
		public float drag, angularDrag = 0.05f;
	}
}
