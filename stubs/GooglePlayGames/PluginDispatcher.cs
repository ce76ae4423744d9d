// Stand-in for the plug-ins' native callbacks (Google Play Games, Unity Ads): delivers results on a later frame.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lives on its own GameObject kept across scene loads (made on demand, made again if destroyed);
/// each Update runs the callbacks queued in earlier frames.
/// </summary>
internal class PluginDispatcher : MonoBehaviour
{
	static PluginDispatcher instance;
	List<KeyValuePair<int, Action>> queue = new List<KeyValuePair<int, Action>>();

	/// Runs callback in the frame loop, in a frame after this one.
	internal static void later(Action callback)
	{
		if (instance == null)
		{
			GameObject go = new GameObject("PluginDispatcher");
			DontDestroyOnLoad(go);
			instance = go.AddComponent<PluginDispatcher>();
		}
		instance.queue.Add(new KeyValuePair<int, Action>(Time.frameCount, callback));
	}

	void Update()
	{
		List<KeyValuePair<int, Action>> due = queue.FindAll(q => q.Key < Time.frameCount);
		queue.RemoveAll(q => q.Key < Time.frameCount);
		foreach (KeyValuePair<int, Action> q in due) q.Value();
	}
}
