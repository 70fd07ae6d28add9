// Stand-in for the Unity engine (not rebuilt here): AudioClip, a named sound of some length (no samples).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length = 1f;
	}
}
