// Stand-in for the Unity engine (not rebuilt here): AudioListener, holding the global volume.
namespace UnityEngine
{
	public class AudioListener : Behaviour
	{
		public static float volume = 1;

		static AudioListener() { Host.Resetting += () => volume = 1; }
	}
}
