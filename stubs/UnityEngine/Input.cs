// Stands in for the Unity engine: input that the host sets for the next frames (one finger that is
// also mouse button 0, and keys).
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None = 0, Escape = 27 }

	public struct Touch {
		public Vector2 position { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	public static class Input {
		static readonly Queue<KeyValuePair<Vector3, bool>> pointer = new Queue<KeyValuePair<Vector3, bool>>();
		static readonly HashSet<KeyCode> keysNext = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>();
		static Vector3 pos;
		static bool down, wasDown, moved;

		public static bool multiTouchEnabled { get; set; } = true;
		public static Vector3 mousePosition { get { return pos; } }

		/// <summary>Queues the finger's state for a later frame, one state a frame: down=true presses
		/// or holds it there, down=false lifts it.</summary>
		public static void SetPointer(Vector3 screenPosition, bool down) {
			pointer.Enqueue(new KeyValuePair<Vector3, bool>(screenPosition, down));
		}
		/// <summary>GetKeyDown(key) is true during the next frame only.</summary>
		public static void PressKey(KeyCode key) { keysNext.Add(key); }

		internal static void NextFrame() {
			wasDown = down;
			moved = false;
			if (pointer.Count > 0) {
				var p = pointer.Dequeue();
				moved = down && p.Value && p.Key != pos;
				pos = p.Key;
				down = p.Value;
			}
			keys.Clear();
			keys.UnionWith(keysNext);
			keysNext.Clear();
		}
		internal static void Clear() {
			pointer.Clear(); keys.Clear(); keysNext.Clear();
			pos = Vector3.zero;
			down = wasDown = moved = false;
		}

		public static int touchCount { get { return down || wasDown ? 1 : 0; } }
		public static Touch GetTouch(int index) {
			if (index != 0 || touchCount == 0) throw new ArgumentException("Index out of bounds.");
			TouchPhase phase = !down ? TouchPhase.Ended : !wasDown ? TouchPhase.Began : moved ? TouchPhase.Moved : TouchPhase.Stationary;
			return new Touch { position = pos, phase = phase };
		}
		public static bool GetMouseButton(int button) { return button == 0 && down; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down && !wasDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !down && wasDown; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
	}
}
