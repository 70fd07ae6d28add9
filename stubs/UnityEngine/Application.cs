// Stand-in for the Unity engine (not rebuilt here): Application, levels (through Host's scene list) and settings.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static bool runInBackground { get; set; }
		public static int targetFrameRate { get; set; } = -1;

		/// <summary>The environment variable GAME_DATA_PATH, else ~/.voxelshooter; created on first use.</summary>
		public static string persistentDataPath
		{
			get
			{
				var path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				if (string.IsNullOrEmpty(path)) path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".voxelshooter");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		/// <summary>Loads the registered level: at once outside a frame, else at the frame's end.</summary>
		public static void LoadLevel(int index) => Host.LoadLevel(index);
		public static void LoadLevel(string name) => Host.LoadLevel(name);
	}
}
