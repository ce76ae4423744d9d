// Stand-in for the Unity engine (UnityEngine.Resources): the prefabs the host registered by path.
using System;

namespace UnityEngine
{
	public static partial class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		/// The registered prefab, or its component of the asked type; null when there is none.
		public static Object Load(string path, Type type)
		{
			GameObject prefab;
			if (!EngineHost.prefabs.TryGetValue(path, out prefab) || prefab.destroyed) return null;
			if (type.IsInstanceOfType(prefab)) return prefab;
			return typeof(Component).IsAssignableFrom(type) ? prefab.GetComponent(type) : null;
		}
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
	}
}
