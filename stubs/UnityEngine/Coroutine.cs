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
		internal bool done;
		double resumeAt;
		WWW www;
		int yieldFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner; this.routine = routine;
		}

		/// True when the frame is later than the one it yielded in and what it waits for is over.
		internal bool ready
		{
			get
			{
				return Time.frameCount > yieldFrame && Time.scaledTime >= resumeAt - 1e-6
					&& (www == null || www.isDone);
			}
		}

		/// Runs the routine to its next yield and records what that yield waits for.
		internal void step()
		{
			resumeAt = 0; www = null;
			try
			{
				if (!routine.MoveNext()) { done = true; return; }
			}
			catch (System.Exception e) { Debug.LogException(e); done = true; return; }
			yieldFrame = Time.frameCount;
			object y = routine.Current;
			if (y is WaitForSeconds) resumeAt = Time.scaledTime + ((WaitForSeconds)y).seconds;
			else if (y is WWW) www = (WWW)y;
		}
	}
}
