// Stand-in for the Unity engine (not rebuilt here): Canvas, the root of a UI, shown on a target display.
namespace UnityEngine
{
	public class Canvas : Behaviour
	{
		public int targetDisplay;
	}
}
