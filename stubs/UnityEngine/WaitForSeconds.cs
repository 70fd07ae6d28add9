// Stand-in for the Unity engine (not rebuilt here): WaitForSeconds, a coroutine's wait in Time.time seconds.
namespace UnityEngine
{
	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
