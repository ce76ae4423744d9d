// Stand-in for the Unity engine (UnityEngine.Time): fixed frames of 1/60 s of game time, advanced by EngineHost.step.
namespace UnityEngine
{
	public static partial class Time
	{
		const float frameLength = 1f / 60f;
		internal static double scaledTime;
		public static float timeScale = 1f;
		public static int frameCount { get; internal set; }
		public static float deltaTime { get { return frameLength * timeScale; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
		internal static float unscaledDeltaTime { get { return frameLength; } }
		public static float time { get { return (float)scaledTime; } }
		/// Settable as in Unity; it has no effect on the stand-in's frames.
		public static float fixedDeltaTime = 0.02f;
	}
}
