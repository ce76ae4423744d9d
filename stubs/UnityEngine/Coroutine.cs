// Stand-in for the Unity engine (UnityEngine.Coroutine, YieldInstruction, WaitForSeconds): a running coroutine and what it waits for.
using System.Collections;

namespace UnityEngine
{
	public partial class YieldInstruction { }

	public sealed partial class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed partial class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal bool done;
		double resumeAt;
		WWW www;
		Coroutine child, waiter;
		int yieldFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			this.owner = owner; this.routine = routine; this.methodName = methodName;
		}

		/// True when the frame is later than the one it yielded in and what it waits for is over.
		internal bool ready
		{
			get
			{
				return Time.frameCount > yieldFrame && Time.scaledTime >= resumeAt - 1e-6
					&& (www == null || www.isDone) && (child == null || child.done);
			}
		}

		/// Runs the routine to its next yield and records what that yield waits for.
		internal void step()
		{
			resumeAt = 0; www = null; child = null;
			try
			{
				if (!routine.MoveNext()) { end(); return; }
			}
			catch (System.Exception e) { Debug.LogException(e); end(); return; }
			yieldFrame = Time.frameCount;
			object y = routine.Current;
			if (y is WaitForSeconds) resumeAt = Time.scaledTime + ((WaitForSeconds)y).seconds;
			else if (y is WWW) www = (WWW)y;
			else if (y is Coroutine) child = (Coroutine)y;
			else if (y is IEnumerator) child = owner.StartCoroutine((IEnumerator)y);
			if (child != null && !child.done) child.waiter = this;
		}

		/// Ends the routine; a coroutine waiting for it resumes at once, as in Unity.
		void end()
		{
			done = true;
			if (waiter != null && waiter.child == this && !waiter.done && !waiter.owner.destroyed && Time.frameCount > waiter.yieldFrame) waiter.step();
		}
	}
}
