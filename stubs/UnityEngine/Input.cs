// Stand-in for the Unity engine (UnityEngine.Input, Screen): keys the host pressed for one frame, the host's pointer.
namespace UnityEngine
{
	public static partial class Input
	{
		public static Vector3 mousePosition { get { return EngineHost.mousePosition; } }
		public static bool GetKeyDown(string name) { return EngineHost.keysNow.Contains(name.ToLowerInvariant()); }
	}

	public static partial class Screen
	{
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}
}
