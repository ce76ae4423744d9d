// Stand-in for the Unity engine (UnityEngine.GameObject): active flag, hierarchy via Transform, components, messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool selfActive = true, isAsset, keepOnLoad;
		Transform trans;
		string objectTag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			trans = new Transform();
			trans.go = this;
			components.Add(trans);
			EngineHost.register(this);
		}

		public Transform transform { get { return trans; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is accepted as a tag here, while Unity throws for a tag that is not defined
		/// in the project.
		/// </summary>
		public string tag { get { return objectTag; } set { objectTag = value; } }
		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy { get { return selfActive && !destroyed && (trans.parentT == null || trans.parentT.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { EngineHost.setActive(this, value); }

		public Animation animation { get { return GetComponent<Animation>(); } }
		internal AudioSource audio { get { return GetComponent<AudioSource>(); } }
		internal Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = attach(type);
			if (!isAsset && activeInHierarchy) c.activate();
			return c;
		}
		/// Adds a component without running its lifecycle (used by AddComponent and Instantiate).
		internal Component attach(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (c is Behaviour) EngineHost.behaviours.Add((Behaviour)c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		Component GetComponent(Type type)
		{
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T[] GetComponents<T>() where T : Component { return collect<T>(typeof(T), false, false).ToArray(); }
		internal T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return collect<T>(typeof(T), true, includeInactive).ToArray(); }

		List<T> collect<T>(Type type, bool deep, bool includeInactive) where T : Component
		{
			List<T> list = new List<T>();
			collectInto(list, type, deep, includeInactive);
			return list;
		}
		void collectInto<T>(List<T> list, Type type, bool deep, bool includeInactive) where T : Component
		{
			if (deep && !includeInactive && !activeInHierarchy) return;
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) list.Add((T)c);
			if (deep) foreach (Transform child in trans.children) child.gameObject.collectInto(list, type, true, includeInactive);
		}

		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		internal void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		internal void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Messages.send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}
	}

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
}
