// Stand-in for the Unity engine (not rebuilt here): Debug, logging to the console.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) => Console.Out.WriteLine(message);
		public static void LogError(object message) => Console.Out.WriteLine("Error: " + message);
	}
}
