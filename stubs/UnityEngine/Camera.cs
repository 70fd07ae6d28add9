// Stand-in for the Unity engine (not rebuilt here): Camera (draws nothing); main is the first live, active,
// enabled camera on an object tagged "MainCamera".
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public RenderingPath renderingPath;
		public Color backgroundColor;

		public static Camera main => Host.all.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
			.SelectMany(g => g.components.OfType<Camera>()).FirstOrDefault(c => c.enabled);
	}
}
