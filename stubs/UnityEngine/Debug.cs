// Stand-in for the Unity engine (UnityEngine.Debug): log lines to standard error, one line per call.
using System;

namespace UnityEngine
{
	public static partial class Debug
	{
		static void write(string prefix, object message)
		{
			Console.Error.WriteLine(prefix + (message == null ? "Null" : message.ToString().Replace("\r", "").Replace('\n', ' ')));
		}
		public static void Log(object message) { write("", message); }
		public static void LogWarning(object message) { write("Warning: ", message); }
		internal static void LogError(object message) { write("Error: ", message); }
		/// The exception with its stack trace, on one line.
		internal static void LogException(Exception e)
		{
			if (e is System.Reflection.TargetInvocationException && e.InnerException != null) e = e.InnerException;
			write("Exception: ", e);
		}
	}
}
