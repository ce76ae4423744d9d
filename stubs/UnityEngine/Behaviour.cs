// Stand-in for the Unity engine (UnityEngine.Behaviour): a component that can be enabled and is stepped each frame.
namespace UnityEngine
{
	public partial class Behaviour : Component
	{
		internal bool enabledFlag = true;
		/// True between the OnEnable and OnDisable the engine delivered.
		internal bool running;

		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value) return;
				enabledFlag = value;
				if (value) { if (go != null && !go.isAsset && go.activeInHierarchy) activate(); }
				else if (running) { running = false; onDisabled(); }
			}
		}

		internal override void activate()
		{
			if (destroyed || !enabledFlag || running || !go.activeInHierarchy) return;
			running = true; onEnabled();
		}
		internal override void deactivate() { if (running) { running = false; onDisabled(); } }
		internal override void destroying() { deactivate(); }
		internal virtual void onEnabled() { }
		internal virtual void onDisabled() { }
		/// Frame phases the engine calls on running behaviours: Start, Update, then the drawing pass (OnRenderObject).
		internal virtual void frameStart() { }
		internal virtual void frameUpdate() { }
		internal virtual void frameLateUpdate() { }
	}
}
