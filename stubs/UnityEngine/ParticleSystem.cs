// Stand-in for the Unity engine (not rebuilt here): ParticleSystem (emits nothing), playing or stopped.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		bool playing;

		public bool isPlaying => playing;
		public void Play() => playing = true;
		public void Stop() => playing = false;
	}
}
