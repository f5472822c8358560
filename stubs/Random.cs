// Stand-in for Unity's Random (seedable with InitState).
namespace UnityEngine {
	public static class Random {
		static System.Random rng = new System.Random();
		public static void InitState(int s) => rng = new System.Random(s);
		public static float value => (float)rng.NextDouble();
		/// <summary>
		/// NextDouble never reaches 1, so max is never returned here, though Unity's float Range
		/// includes it.
		/// </summary>
		public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
		public static int Range(int min, int max) => max > min ? rng.Next(min, max) : min;
		public static Vector3 insideUnitSphere {
			get {
				while (true) {
					Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (v.magnitude <= 1) return v;
				}
			}
		}
	}
}
