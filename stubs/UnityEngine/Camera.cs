// Stands in for the Unity engine: a camera's projection over Screen.width x Screen.height; nothing is drawn.
using System;

namespace UnityEngine {
	public class Camera : Behaviour {
		public bool orthographic;
		public float orthographicSize = 5f, fieldOfView = 60f, depth;

		/// <summary>The enabled camera on an active object tagged "MainCamera".</summary>
		public static Camera main {
			get {
				foreach (GameObject g in Engine.objects)
					if (g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}
		public static Camera current { get { return main; } }

		static float Aspect { get { return (float)Screen.width / Screen.height; } }
		float TanHalf { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }

		public Ray ScreenPointToRay(Vector3 position) {
			float x = position.x / Screen.width * 2 - 1, y = position.y / Screen.height * 2 - 1;
			Transform t = transform;
			if (orthographic) return new Ray(t.position + t.rotation * new Vector3(x * orthographicSize * Aspect, y * orthographicSize, 0), t.forward);
			return new Ray(t.position, t.rotation * new Vector3(x * TanHalf * Aspect, y * TanHalf, 1));
		}
		/// <summary>Pixels from the bottom left; z is the distance in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Transform t = transform;
			Vector3 l = Quaternion.Inverse(t.rotation) * (position - t.position);
			float h = orthographic ? orthographicSize : l.z * TanHalf;
			return new Vector3((l.x / (h * Aspect) + 1) / 2 * Screen.width, (l.y / h + 1) / 2 * Screen.height, l.z);
		}
		public Vector3 ScreenToViewportPoint(Vector3 position) {
			return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
		}
	}
}
