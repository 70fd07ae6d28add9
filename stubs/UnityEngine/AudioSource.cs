// Stand-in for the Unity engine (not rebuilt here): AudioSource; no sound is made, but it plays for its clip's length.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		bool playing;
		float start;

		public bool isPlaying => playing && clip != null && isActiveAndEnabled && Time.time < start + clip.length;

		public void Play()
		{
			playing = true;
			start = Time.time;
		}

		public void Stop() => playing = false;
	}
}
