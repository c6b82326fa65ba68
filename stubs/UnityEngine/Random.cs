// Stand-in for the Unity engine (UnityEngine): random numbers (float Range includes both ends, int Range excludes its max).
namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random s_rng = new System.Random();

		public static float Range(float min, float max)
		{
			float t = (float)(s_rng.Next() / (double)(int.MaxValue - 1));
			return min + (max - min) * t;
		}

		public static int Range(int min, int max)
		{
			if (min == max)
				return min;
			if (min < max)
				return min + s_rng.Next(max - min);
			return min - s_rng.Next(min - max);
		}
	}
}
