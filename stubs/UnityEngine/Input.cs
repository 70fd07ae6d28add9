// Stand-in for the Unity engine (not rebuilt here): Input, the touches of this frame (set by Host.Touch).
namespace UnityEngine
{
	public static class Input
	{
		internal static Touch[] touches = new Touch[0], next = new Touch[0];

		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
	}
}
