using UnityEngine;

/// <summary>
/// Loads prefabs by their Resources path.
/// </summary>
public static class DCResourceManager {
	//! 프리팹을 찾지 못하면 null.
	public static GameObject	getObject(string path) {
		return Resources.Load(path) as GameObject;
	}

	/// <summary>
	/// The T component of the prefab at path, or null.
	/// </summary>
	public static T	getObject<T>(string path) where T : Component {
		GameObject obj = getObject(path);
		return obj != null ? obj.GetComponent<T>() : null;
	}
}
