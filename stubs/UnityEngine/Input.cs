// Stand-in for the Unity engine (UnityEngine.Input, KeyCode, Screen): keys the host pressed for one frame, the host's pointer.
namespace UnityEngine
{
	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, Menu = 319 }

	public static partial class Input
	{
		public static Vector3 mousePosition { get { return EngineHost.mousePosition; } }
		public static bool GetKeyDown(string name) { return EngineHost.keysNow.Contains(name.ToLowerInvariant()); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString()); }
		public static bool GetKey(string name) { return GetKeyDown(name); }
	}

	public static partial class Screen
	{
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}
}
