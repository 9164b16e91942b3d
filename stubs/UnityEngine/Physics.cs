// Stands in for the Unity engine: raycasts against box and sphere colliders; Engine.Step lets bodies fall onto them.
using System;

namespace UnityEngine {
	public static class Physics {
		/// <summary>Every layer but 2 ("Ignore Raycast").</summary>
		public const int DefaultRaycastLayers = ~4;
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers); }
		/// <summary>The nearest enabled collider of an active object on the layers of the mask.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = default(RaycastHit);
			bool any = false;
			foreach (GameObject g in Engine.objects)
				if ((layerMask & (1 << g.layer)) != 0 && g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is Collider col && col.enabled && col.Raycast(ray, out RaycastHit h, maxDistance) && (!any || h.distance < hitInfo.distance)) {
							hitInfo = h;
							any = true;
						}
			return any;
		}
	}

	public class Collider : Component {
		public bool enabled = true;
		/// <summary>Hits only this collider; a ray that starts inside it does not hit it.</summary>
		public virtual bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { hitInfo = default(RaycastHit); return false; }
		internal bool Hit(Ray ray, float distance, Vector3 normal, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit { point = ray.GetPoint(distance), normal = normal.normalized, distance = distance, collider = this };
			return true;
		}
	}

	/// <summary>A box of size around center in the object's space (position, rotation and scale count).</summary>
	public class BoxCollider : Collider {
		public Vector3 center, size = Vector3.one;
		public override bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = default(RaycastHit);
			Transform t = transform;
			Vector3 o = t.InverseTransformPoint(ray.origin), d = t.InverseTransformPoint(ray.origin + ray.direction) - o;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			int axis = 0;
			for (int i = 0; i < 3; i++) {
				float min = center[i] - size[i] / 2, max = center[i] + size[i] / 2;
				if (Math.Abs(d[i]) < 1e-9f) {
					if (o[i] < min || o[i] > max) return false;
					continue;
				}
				float a = (min - o[i]) / d[i], b = (max - o[i]) / d[i];
				if (a > b) { float s = a; a = b; b = s; }
				if (a > near) { near = a; axis = i; }
				if (b < far) far = b;
			}
			if (near > far || near < 0 || near > maxDistance) return false;
			Vector3 n = Vector3.zero;
			n[axis] = d[axis] > 0 ? -1 : 1;
			if (t.lossyScale[axis] < 0) n = -n;
			return Hit(ray, near, t.rotation * n, out hitInfo);
		}
	}

	/// <summary>A ball around center; the radius grows with the largest scale.</summary>
	public class SphereCollider : Collider {
		public Vector3 center;
		public float radius = 0.5f;
		public override bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = default(RaycastHit);
			Vector3 c = transform.TransformPoint(center), s = transform.lossyScale;
			float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			Vector3 oc = ray.origin - c;
			float b = Vector3.Dot(oc, ray.direction), cc = oc.sqrMagnitude - r * r, disc = b * b - cc;
			if (cc <= 0 || disc < 0) return false;
			float dist = -b - (float)Math.Sqrt(disc);
			if (dist < 0 || dist > maxDistance) return false;
			return Hit(ray, dist, ray.GetPoint(dist) - c, out hitInfo);
		}
	}
}
