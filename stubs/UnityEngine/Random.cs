// Stands in for the Unity engine: random numbers; `seed` fixes the sequence for tests.
namespace UnityEngine {
	public static class Random {
		static System.Random rng = new System.Random();
		public static int seed { set { rng = new System.Random(value); } }
		/// <summary>0..1, both ends included.</summary>
		public static float value { get { return (float)(rng.Next(0x1000001) / (double)0x1000000); } }
		/// <summary>min..max, both ends included.</summary>
		public static float Range(float min, float max) { return min + (max - min) * value; }
		/// <summary>min..max-1; min when max is not above it.</summary>
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
	}
}
