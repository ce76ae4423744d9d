// Stand-in for the Unity engine (UnityEngine.Object): names, ids, fake-null, Destroy, DontDestroyOnLoad, Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public partial class Object
	{
		static int nextId;
		int instanceId = ++nextId;
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : (o == null && destroyed); }
		public override int GetHashCode() { return instanceId; }

		static bool isNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = isNull(a), bn = isNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !isNull(o); }

		/// Destroys at the end of the current frame (called between frames: at the end of the next one).
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if ((object)obj != null) EngineHost.destroyLater(obj, t); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj is Component ? ((Component)obj).gameObject : null);
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in EngineHost.sceneObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public static Object Instantiate(Object original) { return cloneObject(original, null, null); }

		/// Clones the GameObject hierarchy (of a Component: its GameObject) and returns the matching clone. Instance fields
		/// are copied shallowly (arrays and lists one level, delegates not, as Unity does not serialize them), references into
		/// the source hierarchy remapped; the root clone is named "<name>(Clone)".
		static Object cloneObject(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			// Only a GameObject or a Component can be cloned here; Unity's Instantiate also clones
			// other objects, such as a ScriptableObject or a material.
			if (src == null) throw new ArgumentException("The Object you want to instantiate is null.");
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = cloneTree(src, null, map);
			root.name = src.name + "(Clone)";
			root.transform.localPosition = position ?? src.transform.position;
			root.transform.localRotation = rotation ?? src.transform.rotation;
			root.transform.localScale = src.transform.localScale;
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (!(pair.Key is Component) || pair.Key is Transform) continue;
				Component from = (Component)pair.Key, to = (Component)pair.Value;
				foreach (FieldInfo f in copiedFields(from.GetType())) f.SetValue(to, remap(f.GetValue(from), map));
				if (from is Behaviour) ((Behaviour)to).enabledFlag = ((Behaviour)from).enabledFlag;
				to.afterClone();
			}
			EngineHost.activateTree(root);
			return map[original];
		}

		static GameObject cloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag; go.selfActive = src.selfActive;
			map[src] = go; map[src.transform] = go.transform;
			if (parent != null)
			{
				go.transform.parentT = parent; parent.children.Add(go.transform);
				go.transform.localPosition = src.transform.localPosition;
				go.transform.localRotation = src.transform.localRotation;
				go.transform.localScale = src.transform.localScale;
			}
			foreach (Component c in src.components)
				if (!(c is Transform) && !c.destroyed) map[c] = go.attach(c.GetType());
			foreach (Transform child in src.transform.children) cloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();
		static List<FieldInfo> copiedFields(Type type)
		{
			List<FieldInfo> list;
			if (fieldCache.TryGetValue(type, out list)) return list;
			list = new List<FieldInfo>();
			// Every instance field is copied, private ones included, while Unity copies only
			// serialized fields and leaves the rest at their initial values. A dictionary or any
			// object other than an array or List is shared by reference between the original and
			// the clone.
			for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!typeof(Delegate).IsAssignableFrom(f.FieldType)) list.Add(f);
			fieldCache[type] = list;
			return list;
		}

		static object remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if ((object)o != null) { Object c; return map.TryGetValue(o, out c) ? c : o; }
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				if (typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
					for (int i = 0; i < copy.Length; i++) copy.SetValue(remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList src = (IList)value, copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in src) copy.Add(remap(item, map));
				return copy;
			}
			return value;
		}
	}
}
