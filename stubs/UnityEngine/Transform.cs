// Stands in for the Unity engine: position, rotation and scale in a parent-child hierarchy.
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		internal Transform par;
		internal readonly List<Transform> kids = new List<Transform>();
		Vector3 lp, ls = Vector3.one;
		Quaternion lr = Quaternion.identity;

		internal void SetLocal(Transform t) { lp = t.lp; lr = t.lr; ls = t.ls; }
		/// <summary>A zero quaternion counts as no rotation.</summary>
		static Quaternion Norm(Quaternion q) {
			float n = Mathf.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return n < 1e-6f ? Quaternion.identity : new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}
		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = Norm(value); } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 position {
			get { return par is null ? lp : par.TransformPoint(lp); }
			set { lp = par is null ? value : par.InverseTransformPoint(value); }
		}
		public Quaternion rotation {
			get { return par is null ? lr : par.rotation * lr; }
			set { lr = par is null ? Norm(value) : Quaternion.Inverse(par.rotation) * Norm(value); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		/// <summary>
		/// lossyScale here multiplies local scales axis by axis and ignores rotation; Unity takes
		/// it from the world matrix, so a child turned 90° about y under a parent scaled (2, 1, 1)
		/// reads (2, 1, 1) here but about (1, 1, 2) in Unity.
		/// </summary>
		public Vector3 lossyScale { get { return par is null ? ls : Vector3.Scale(par.lossyScale, ls); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>Setting it keeps the world position, rotation and scale.</summary>
		public Transform parent {
			get { return par; }
			set {
				if (ReferenceEquals(value, par)) return;
				Vector3 wp = position, ws = lossyScale;
				Quaternion wr = rotation;
				bool was = go.activeInHierarchy;
				if (par is not null) par.kids.Remove(this);
				par = value;
				if (value is not null) value.kids.Add(this);
				position = wp;
				rotation = wr;
				Vector3 ps = value is null ? Vector3.one : value.lossyScale;
				ls = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
				if (was != go.activeInHierarchy) Engine.ActiveChanged(go, !was);
			}
		}
		public Transform root { get { return par is null ? this : par.root; } }

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public Vector3 TransformPoint(Vector3 p) {
			Vector3 q = lp + lr * Vector3.Scale(ls, p);
			return par is null ? q : par.TransformPoint(q);
		}
		public Vector3 InverseTransformPoint(Vector3 p) {
			Vector3 q = Quaternion.Inverse(lr) * ((par is null ? p : par.InverseTransformPoint(p)) - lp);
			return new Vector3(Div(q.x, ls.x), Div(q.y, ls.y), Div(q.z, ls.z));
		}
		/// <summary>Turns by Euler angles about the object's own axes.</summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) { lr = Norm(lr * Quaternion.Euler(xAngle, yAngle, zAngle)); }
	}
}
