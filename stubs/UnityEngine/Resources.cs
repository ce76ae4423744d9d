// Stand-in for the Unity engine (UnityEngine.Resources): the prefabs the host registered by path.
using System;

namespace UnityEngine
{
	public static partial class Resources
	{
		public static Object Load(string path)
		{
			GameObject prefab;
			return EngineHost.prefabs.TryGetValue(path, out prefab) ? prefab : null;
		}
	}
}
