// Stand-in for the Unity engine (not rebuilt here): Time; a frame (Host.Frame) lasts 1/30 s.
namespace UnityEngine
{
	public static class Time
	{
		public static float time => Host.frameCount / 30f;
		public static float deltaTime => 1f / 30;
	}
}
