// Stand-in for the Unity engine (not rebuilt here): Screen, the device's screen settings.
namespace UnityEngine
{
	public static class Screen
	{
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}
}
