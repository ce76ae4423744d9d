// Stand-in for the Unity engine (UnityEngine.Animation, AnimationState, AnimationClip, AnimationEvent): legacy clip playback
// that animates no properties but advances clip time each frame and sends the clips' events to the object.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Only PlayNow is defined here, while Unity's QueueMode also has CompleteOthers; PlayQueued
	/// below ignores its queue argument and starts the clone at once.
	/// </summary>
	public enum QueueMode { PlayNow = 2 }

	public partial class AnimationEvent
	{
		public float time;
		public string functionName;
		public int intParameter;
	}

	public partial class AnimationClip : Object
	{
		internal List<AnimationEvent> eventList = new List<AnimationEvent>();
		/// <summary>
		/// This stub lets the length be set, while a clip's length is read-only in Unity.
		/// </summary>
		public float length { get; set; }
		public void AddEvent(AnimationEvent evt) { eventList.Add(evt); eventList.Sort((a, b) => a.time.CompareTo(b.time)); }
	}

	public partial class AnimationState
	{
		/// <summary>
		/// Name, clip, time and enabled are internal in this stub, while Unity's AnimationState
		/// exposes them publicly.
		/// </summary>
		internal string name;
		internal AnimationClip clip;
		public int layer;
		internal float time;
		internal bool enabled;
		internal bool queuedClone, fromStart;
	}

	public partial class Animation : Behaviour
	{
		const float eps = 1e-4f;
		List<AnimationState> states = new List<AnimationState>();
		public AnimationClip clip;

		public void AddClip(AnimationClip newClip, string newName)
		{
			AnimationState s = find(newName);
			if (s == null) { s = new AnimationState { name = newName }; states.Add(s); }
			s.clip = newClip;
		}

		public AnimationState this[string stateName] { get { return find(stateName); } }

		AnimationState find(string stateName)
		{
			if (stateName == null) return null;
			if (clip != null && stateName == clip.name && !states.Exists(s => s.name == stateName && !s.queuedClone)) AddClip(clip, clip.name);
			return states.Find(s => s.name == stateName && !s.queuedClone);
		}

		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string stateName)
		{
			AnimationState s = find(stateName);
			if (s == null) { Debug.LogWarning("The animation state " + stateName + " could not be played because it couldn't be found!"); return false; }
			foreach (AnimationState o in states.ToArray()) if (o != s && o.layer == s.layer) stop(o);
			if (!s.enabled) start(s);
			return true;
		}
		public AnimationState PlayQueued(string stateName, QueueMode queue)
		{
			AnimationState s = find(stateName);
			if (s == null) { Debug.LogWarning("The animation state " + stateName + " could not be queued because it couldn't be found!"); return null; }
			AnimationState q = new AnimationState { name = stateName + " - Queued Clone", clip = s.clip, layer = s.layer, queuedClone = true };
			states.Add(q);
			start(q);
			return q;
		}
		public void Stop() { foreach (AnimationState s in states.ToArray()) stop(s); }

		void start(AnimationState s) { s.time = 0f; s.enabled = true; s.fromStart = true; }
		void stop(AnimationState s)
		{
			s.enabled = false; s.time = 0f;
			if (s.queuedClone) states.Remove(s);
		}

		internal override void afterClone()
		{
			List<AnimationState> copies = new List<AnimationState>();
			foreach (AnimationState s in states) if (!s.queuedClone) copies.Add(new AnimationState { name = s.name, clip = s.clip, layer = s.layer });
			states = copies;
			running = false;
		}

		internal override void frameUpdate()
		{
			foreach (AnimationState s in states.ToArray())
			{
				if (!s.enabled) continue;
				float from = s.time;
				s.time += Time.deltaTime;
				float len = s.clip == null ? 0f : s.clip.length;
				if (s.time < len - eps) { fire(s, from, s.time); continue; }
				if (fire(s, from, len) && s.enabled) stop(s);
			}
		}

		bool fire(AnimationState s, float from, float to)
		{
			if (s.clip == null) return s.enabled;
			bool inclusive = s.fromStart;
			s.fromStart = false;
			foreach (AnimationEvent e in s.clip.eventList.ToArray())
			{
				if (!(e.time > from + eps || (inclusive && e.time >= from)) || e.time > to + eps) continue;
				go.SendMessage(e.functionName, e.intParameter, SendMessageOptions.RequireReceiver);
				if (!s.enabled || destroyed) return false;
			}
			return true;
		}
	}
}
