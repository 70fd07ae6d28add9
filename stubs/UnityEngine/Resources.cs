// Stand-in for the Unity engine (not rebuilt here): Resources, the textures shipped in Resources/ beside the program.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		/// <summary>Resources/&lt;path&gt;.png as a Texture2D named after the file; null when it is missing.</summary>
		public static T Load<T>(string path) where T : Object
		{
			var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file) || !typeof(T).IsAssignableFrom(typeof(Texture2D))) return null;
			var texture = new Texture2D(2, 2) { name = Path.GetFileName(path) };
			texture.LoadImage(File.ReadAllBytes(file));
			return texture as T;
		}
	}
}
