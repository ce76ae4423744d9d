// Stand-in for the Unity engine (UnityEngine.MonoBehaviour): script lifecycle by reflection, coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public partial class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// The lifecycle methods of one script type, found once.
		sealed class Life
		{
			/// <summary>
			/// Only these seven methods are looked up, so methods such as LateUpdate or FixedUpdate
			/// are never called in this stub, unlike Unity.
			/// </summary>
			public MethodInfo awake, onEnable, onDisable, start, update, onDestroy, onRenderObject;
		}
		static Dictionary<Type, Life> lifeCache = new Dictionary<Type, Life>();
		Life life
		{
			get
			{
				Life l;
				Type t = GetType();
				if (lifeCache.TryGetValue(t, out l)) return l;
				l = new Life();
				l.awake = Messages.find(t, "Awake", 0); l.onEnable = Messages.find(t, "OnEnable", 0);
				l.onDisable = Messages.find(t, "OnDisable", 0); l.start = Messages.find(t, "Start", 0);
				l.update = Messages.find(t, "Update", 0);
				l.onDestroy = Messages.find(t, "OnDestroy", 0);
				l.onRenderObject = Messages.find(t, "OnRenderObject", 0);
				return lifeCache[t] = l;
			}
		}

		internal override void activate()
		{
			if (destroyed || !go.activeInHierarchy) return;
			if (!awoken) { awoken = true; Messages.call(life.awake, this, null); }
			base.activate();
		}
		internal override void onEnabled() { Messages.call(life.onEnable, this, null); }
		internal override void onDisabled() { Messages.call(life.onDisable, this, null); }
		internal override void deactivate() { base.deactivate(); StopAllCoroutines(); }
		internal override void destroying()
		{
			deactivate();
			if (awoken) Messages.call(life.onDestroy, this, null);
		}
		internal override void afterClone() { awoken = false; started = false; running = false; }
		internal override void frameStart()
		{
			if (started) return;
			started = true;
			IEnumerator routine = Messages.call(life.start, this, null) as IEnumerator;
			if (routine != null) StartCoroutine(routine);
		}
		internal override void frameUpdate() { if (started) Messages.call(life.update, this, null); }
		/// OnRenderObject, as the frame is drawn.
		internal override void frameLateUpdate() { if (started && running) Messages.call(life.onRenderObject, this, null); }

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return startRoutine(routine); }
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Messages.find(GetType(), methodName, 0);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			if (!go.activeInHierarchy) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started because the game object '" + name + "' is inactive!"); return null; }
			IEnumerator routine = Messages.call(m, this, null) as IEnumerator;
			return routine == null ? null : startRoutine(routine);
		}
		Coroutine startRoutine(IEnumerator routine)
		{
			if (!go.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!"); return null; }
			Coroutine c = new Coroutine(this, routine);
			EngineHost.coroutines.Add(c);
			c.step();
			return c;
		}
		internal void StopAllCoroutines() { stopWhere(c => true); }
		void stopWhere(Predicate<Coroutine> match)
		{
			foreach (Coroutine c in EngineHost.coroutines) if (c.owner == this && match(c)) c.done = true;
		}

	}
}
