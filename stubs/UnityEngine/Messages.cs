// Stand-in for the Unity engine: finding and calling script methods by name (SendMessage, lifecycle, animation events).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static partial class Messages
	{
		const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static Dictionary<string, List<MethodInfo>> cache = new Dictionary<string, List<MethodInfo>>();

		/// Methods of that name on the type and its bases (most derived first), with at most one parameter.
		internal static List<MethodInfo> methods(Type type, string name)
		{
			string key = type.AssemblyQualifiedName + ":" + name;
			List<MethodInfo> list;
			if (cache.TryGetValue(key, out list)) return list;
			list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(all))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition) list.Add(m);
			return cache[key] = list;
		}

		/// The first method of that name with that many parameters (-1: any).
		internal static MethodInfo find(Type type, string name, int parameters)
		{
			foreach (MethodInfo m in methods(type, name))
				if (parameters < 0 || m.GetParameters().Length == parameters) return m;
			return null;
		}

		/// The method a message with this value calls: one taking the value, else one without parameters, else any.
		internal static MethodInfo pick(Type type, string name, object value)
		{
			List<MethodInfo> list = methods(type, name);
			if (value != null)
				foreach (MethodInfo m in list)
				{
					ParameterInfo[] p = m.GetParameters();
					if (p.Length == 1 && (p[0].ParameterType.IsInstanceOfType(value) || (p[0].ParameterType.IsEnum && value is int))) return m;
				}
			return find(type, name, 0) ?? find(type, name, 1);
		}

		internal static object[] argsFor(MethodInfo m, object value)
		{
			ParameterInfo[] p = m.GetParameters();
			if (p.Length == 0) return null;
			Type t = p[0].ParameterType;
			if (value == null) return new object[] { t.IsValueType ? Activator.CreateInstance(t) : null };
			if (t.IsEnum && !(value is Enum)) return new object[] { Enum.ToObject(t, value) };
			if (!t.IsInstanceOfType(value) && value is IConvertible && t.IsPrimitive) return new object[] { Convert.ChangeType(value, t) };
			return new object[] { value };
		}

		/// Calls the method; an exception it throws is logged and the frame goes on.
		internal static object call(MethodInfo m, object target, object[] args)
		{
			if (m == null) return null;
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (ArgumentException e) { Debug.LogException(e); }
			return null;
		}

		/// Sends the message to every script on the object that has the method; false if none has it.
		internal static bool send(GameObject go, string name, object value)
		{
			bool found = false;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.destroyed) continue;
				MethodInfo m = pick(c.GetType(), name, value);
				if (m == null) continue;
				found = true;
				call(m, c, argsFor(m, value));
			}
			return found;
		}
	}
}
