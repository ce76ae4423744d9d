// Stand-in for the Unity engine (UnityEngine.MonoBehaviour): script lifecycle by reflection, coroutines, Invoke.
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
			public MethodInfo awake, onEnable, onDisable, start, update, lateUpdate, onDestroy, onRenderObject;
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
				l.update = Messages.find(t, "Update", 0); l.lateUpdate = Messages.find(t, "LateUpdate", 0);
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
			CancelInvoke();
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
		/// LateUpdate, then OnRenderObject as the frame is drawn.
		internal override void frameLateUpdate()
		{
			if (!started) return;
			Messages.call(life.lateUpdate, this, null);
			if (running) Messages.call(life.onRenderObject, this, null);
		}

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return startRoutine(routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Messages.find(GetType(), methodName, value == null ? 0 : 1) ?? Messages.find(GetType(), methodName, -1);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			if (!go.activeInHierarchy) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started because the game object '" + name + "' is inactive!"); return null; }
			IEnumerator routine = Messages.call(m, this, Messages.argsFor(m, value)) as IEnumerator;
			return routine == null ? null : startRoutine(routine, methodName);
		}
		Coroutine startRoutine(IEnumerator routine, string methodName)
		{
			if (!go.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!"); return null; }
			Coroutine c = new Coroutine(this, routine, methodName);
			EngineHost.coroutines.Add(c);
			c.step();
			return c;
		}
		public void StopCoroutine(string methodName) { stopWhere(c => c.methodName == methodName); }
		public void StopCoroutine(IEnumerator routine) { stopWhere(c => c.routine == routine); }
		public void StopAllCoroutines() { stopWhere(c => true); }
		void stopWhere(Predicate<Coroutine> match)
		{
			foreach (Coroutine c in EngineHost.coroutines) if (c.owner == this && match(c)) c.done = true;
		}

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			EngineHost.invokes.Add(new EngineHost.Invocation { owner = this, method = methodName, at = Time.scaledTime + time, rate = repeatRate, frame = Time.frameCount });
		}
		public void CancelInvoke() { EngineHost.invokes.RemoveAll(i => i.owner == this); }
		public void CancelInvoke(string methodName) { EngineHost.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }
		public bool IsInvoking() { return EngineHost.invokes.Exists(i => i.owner == this); }
		public bool IsInvoking(string methodName) { return EngineHost.invokes.Exists(i => i.owner == this && i.method == methodName); }
	}
}
