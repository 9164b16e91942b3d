// Stands in for the Unity engine: a curve of keys, evaluated by straight lines between them.
using System.Collections.Generic;

namespace UnityEngine {
	public struct Keyframe {
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	public class AnimationCurve {
		readonly List<Keyframe> keys = new List<Keyframe>();
		/// <summary>Adds a key in time order; returns its index.</summary>
		public int AddKey(Keyframe key) {
			int i = 0;
			while (i < keys.Count && keys[i].time < key.time) i++;
			keys.Insert(i, key);
			return i;
		}
		/// <summary>Only keeps the call: the stand-in's curve is straight between keys.</summary>
		public void SmoothTangents(int index, float weight) { }
		public float Evaluate(float time) {
			if (keys.Count == 0) return 0;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Count; i++)
				if (time <= keys[i].time) {
					Keyframe a = keys[i - 1], b = keys[i];
					return b.time == a.time ? b.value : a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
				}
			return keys[keys.Count - 1].value;
		}
	}
}
