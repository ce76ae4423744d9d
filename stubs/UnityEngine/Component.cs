// Stand-in for the Unity engine (UnityEngine.Component): a part of a GameObject, with its shortcuts and messages.
using System;

namespace UnityEngine
{
	public partial class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go == null ? null : go.transform; } }
		public override string name { get { return go == null ? "" : go.name; } set { if (go != null) go.name = value; } }
		public Animation animation { get { return go.animation; } }
		public AudioSource audio { get { return go.audio; } }

		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return go.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName, value, options); }

		/// Lifecycle hooks the engine calls: on becoming active in the hierarchy, on leaving it, on destruction, after cloning.
		internal virtual void activate() { }
		internal virtual void deactivate() { }
		internal virtual void destroying() { }
		internal virtual void afterClone() { }
	}
}
