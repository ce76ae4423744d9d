// Stand-in for the Unity engine (UnityEngine.Animation, AnimationState, AnimationClip, AnimationEvent): legacy clip playback
// that animates no properties but advances clip time each frame and sends the clips' events to the object.
// playAutomatically defaults to false here, so only the game's own Play calls start clips.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

	public partial class AnimationEvent
	{
		public float time;
		public string functionName;
		public string stringParameter;
		public int intParameter;
		public float floatParameter;
		public Object objectReferenceParameter;
	}

	public partial class AnimationClip : Object
	{
		List<AnimationEvent> clipEvents = new List<AnimationEvent>();
		/// Settable here (the host gives the length; clips carry no curves).
		public float length { get; set; }
		public WrapMode wrapMode { get; set; }
		public AnimationEvent[] events
		{
			get { return clipEvents.ToArray(); }
			set { clipEvents = new List<AnimationEvent>(value); clipEvents.Sort((a, b) => a.time.CompareTo(b.time)); }
		}
		public void AddEvent(AnimationEvent evt)
		{
			clipEvents.Add(evt);
			clipEvents.Sort((a, b) => a.time.CompareTo(b.time));
		}
		internal List<AnimationEvent> eventList { get { return clipEvents; } }
	}

	public partial class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public int layer;
		public float speed = 1f;
		public float time;
		public float weight = 1f;
		public bool enabled;
		public WrapMode wrapMode;
		internal bool queuedClone, waiting, fromStart;
		public float length { get { return clip == null ? 0f : clip.length; } }
		public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }

		internal AnimationState copy(string newName)
		{
			return new AnimationState { name = newName, clip = clip, layer = layer, speed = speed, weight = weight, wrapMode = wrapMode };
		}
	}

	public partial class Animation : Behaviour, IEnumerable
	{
		const float eps = 1e-4f;
		List<AnimationState> states = new List<AnimationState>();
		public AnimationClip clip;
		/// False by default in the stand-in (Unity: true), keeping clip starts in the game's hands.
		public bool playAutomatically;
		public WrapMode wrapMode;

		public void AddClip(AnimationClip newClip, string newName)
		{
			AnimationState s = find(newName);
			if (s == null) { s = new AnimationState { name = newName }; states.Add(s); }
			s.clip = newClip; s.wrapMode = newClip.wrapMode;
		}
		public AnimationState this[string stateName] { get { return find(stateName); } }
		public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }

		AnimationState find(string stateName)
		{
			if (stateName == null) return null;
			if (clip != null && stateName == clip.name && !states.Exists(s => s.name == stateName && !s.queuedClone)) AddClip(clip, clip.name);
			return states.Find(s => s.name == stateName && !s.queuedClone);
		}

		public bool Play() { return clip != null && Play(clip.name); }
		/// Stops the others of its layer and plays the state; an already playing state goes on.
		public bool Play(string stateName)
		{
			AnimationState s = find(stateName);
			if (s == null) { Debug.LogWarning("The animation state " + stateName + " could not be played because it couldn't be found!"); return false; }
			foreach (AnimationState o in states.ToArray())
				if (o != s && o.layer == s.layer) stop(o);
			if (!s.enabled) start(s);
			return true;
		}
		public void CrossFade(string stateName) { Play(stateName); }
		public void CrossFade(string stateName, float fadeLength) { Play(stateName); }
		public AnimationState PlayQueued(string stateName) { return PlayQueued(stateName, QueueMode.CompleteOthers); }
		/// Plays a copy of the state now (PlayNow) or once all others have stopped (CompleteOthers).
		public AnimationState PlayQueued(string stateName, QueueMode queue)
		{
			AnimationState s = find(stateName);
			if (s == null) { Debug.LogWarning("The animation state " + stateName + " could not be queued because it couldn't be found!"); return null; }
			AnimationState q = s.copy(stateName + " - Queued Clone");
			q.queuedClone = true;
			states.Add(q);
			if (queue == QueueMode.PlayNow) start(q); else q.waiting = true;
			return q;
		}

		public void Stop() { foreach (AnimationState s in states.ToArray()) stop(s); }
		public void Stop(string stateName) { foreach (AnimationState s in states.ToArray()) if (s.name == stateName || s.name == stateName + " - Queued Clone") stop(s); }
		public void Rewind() { foreach (AnimationState s in states) { s.time = 0f; s.fromStart = true; } }
		public void Rewind(string stateName) { AnimationState s = find(stateName); if (s != null) { s.time = 0f; s.fromStart = true; } }
		public void Sample() { }
		public bool IsPlaying(string stateName) { return states.Exists(s => s.enabled && (s.name == stateName || s.name == stateName + " - Queued Clone")); }
		public bool isPlaying { get { return states.Exists(s => s.enabled); } }

		void start(AnimationState s) { s.time = 0f; s.enabled = true; s.waiting = false; s.fromStart = true; }
		void stop(AnimationState s)
		{
			s.enabled = false; s.waiting = false; s.time = 0f;
			if (s.queuedClone) states.Remove(s);
		}

		internal override void onEnabled() { if (playAutomatically && clip != null) Play(); }
		internal override void afterClone()
		{
			List<AnimationState> copies = new List<AnimationState>();
			foreach (AnimationState s in states) if (!s.queuedClone) copies.Add(s.copy(s.name));
			states = copies;
			running = false;
		}

		/// Advances every playing state by deltaTime * speed, sends the events it passes, wraps or stops at the end.
		internal override void frameUpdate()
		{
			if (!states.Exists(s => s.enabled)) foreach (AnimationState w in states.ToArray()) if (w.waiting) { start(w); break; }
			foreach (AnimationState s in states.ToArray())
			{
				if (!s.enabled) continue;
				WrapMode wrap = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode != WrapMode.Default ? wrapMode : WrapMode.Once;
				float from = s.time;
				s.time += Time.deltaTime * s.speed;
				float len = s.length;
				if (wrap == WrapMode.Loop || wrap == WrapMode.PingPong)
				{
					while (len > 0f && s.time >= len - eps && s.enabled)
					{
						if (!fire(s, from, len)) break;
						s.time = Math.Max(0f, s.time - len); from = 0f; s.fromStart = true;
					}
					if (s.enabled) fire(s, from, s.time);
				}
				else if (s.time >= len - eps)
				{
					if (!fire(s, from, len)) continue;
					if (wrap != WrapMode.ClampForever && s.enabled) stop(s);
				}
				else fire(s, from, s.time);
			}
		}

		/// Sends the clip's events in (from, to] (from inclusive at the clip's start); false if the state stopped meanwhile.
		bool fire(AnimationState s, float from, float to)
		{
			if (s.clip == null) return s.enabled;
			bool inclusive = s.fromStart;
			s.fromStart = false;
			foreach (AnimationEvent e in s.clip.eventList.ToArray())
			{
				if (!(e.time > from + eps || (inclusive && e.time >= from)) || e.time > to + eps) continue;
				go.SendMessage(e.functionName, argument(e), SendMessageOptions.RequireReceiver);
				if (!s.enabled || destroyed) return false;
			}
			return true;
		}

		object argument(AnimationEvent e)
		{
			Type t = Messages.parameterType(go, e.functionName);
			if (t == null) return (object)e.objectReferenceParameter ?? (string.IsNullOrEmpty(e.stringParameter) ? null : e.stringParameter);
			if (typeof(Object).IsAssignableFrom(t)) return e.objectReferenceParameter;
			if (t == typeof(string)) return e.stringParameter;
			if (t == typeof(int) || t.IsEnum) return e.intParameter;
			if (t == typeof(float)) return e.floatParameter;
			if (t == typeof(AnimationEvent)) return e;
			return (object)e.objectReferenceParameter ?? (string.IsNullOrEmpty(e.stringParameter) ? null : e.stringParameter);
		}
	}
}
