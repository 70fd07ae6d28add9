// Stand-in for the Unity engine (not rebuilt here): Random, seeded again by Host.Reset.
namespace UnityEngine
{
	public static class Random
	{
		internal static System.Random rng = new System.Random(0);

		/// <summary>From min up to max, max excluded; min when they are equal.</summary>
		public static int Range(int min, int max) => max > min ? rng.Next(min, max) : min;

		/// <summary>From min up to max, both included.</summary>
		public static float Range(float min, float max) => min + (max - min) * (rng.Next(0, (1 << 24) + 1) / (float)(1 << 24));

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); while (v.sqrMagnitude > 1);
				return v;
			}
		}
	}
}
