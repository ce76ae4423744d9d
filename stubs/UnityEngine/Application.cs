// Stand-in for the Unity engine (UnityEngine.Application, RuntimePlatform): always Android; levels from EngineHost; OpenURL/Quit logged.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		WindowsEditor = 7, Android = 11
	}

	public static partial class Application
	{
		/// Always Android: the shop grants items without payment on any other platform.
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		/// Settable as in Unity; no effect on the stand-in's fixed frames.
		public static int targetFrameRate = -1;
		/// GAME_DATA_DIR, default ./savedata, as a full path; created if missing.
		public static string persistentDataPath
		{
			get
			{
				string dir = Path.GetFullPath(Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? "./savedata");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}
		public static void LoadLevel(string name) { EngineHost.loadScene(name); }
		public static void OpenURL(string url) { Console.WriteLine("[Application] OpenURL " + url); }
		public static void Quit() { Console.WriteLine("[Application] Quit"); EngineHost.quitRequested = true; }
	}
}
