// Stand-in for Unity's Debug: messages kept in a list (errors also on stderr), stdout left clean.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Debug {
		public static readonly List<string> messages = new List<string>();
		public static void Log(object message) => messages.Add(message?.ToString());
		public static void LogWarning(object message) => messages.Add("Warning: " + message);
		public static void LogError(object message) {
			messages.Add("Error: " + message);
			Console.Error.WriteLine("Error: " + message);
		}
		public static void LogException(Exception e) => LogError(e);
	}
}
