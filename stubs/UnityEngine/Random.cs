// Stand-in for the Unity engine (UnityEngine.Random): System.Random; int Range excludes max, float Range includes it.
namespace UnityEngine
{
	public static partial class Random
	{
		static System.Random rng = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)(rng.Next(0, (1 << 24) + 1) / (double)(1 << 24)) * (max - min); }
	}
}
