// Stands in for the Unity engine: rays, raycast hits and layer masks.
namespace UnityEngine {
	public struct Ray {
		Vector3 o, d;
		public Ray(Vector3 origin, Vector3 direction) { o = origin; d = direction.normalized; }
		public Vector3 origin { get { return o; } set { o = value; } }
		/// <summary>Always of length 1.</summary>
		public Vector3 direction { get { return d; } set { d = value.normalized; } }
		public Vector3 GetPoint(float distance) { return o + d * distance; }
	}

	/// <summary>What a raycast hit; Physics and Collider.Raycast fill it.</summary>
	public struct RaycastHit {
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; set; }
		Transform t;
		/// <summary>The hit collider's transform unless set otherwise.</summary>
		public Transform transform { get { return t != null ? t : collider != null ? collider.transform : null; } set { t = value; } }
	}

	public struct LayerMask {
		public int value { get; set; }
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
	}
}
