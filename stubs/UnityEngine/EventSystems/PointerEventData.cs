// Stand-in for Unity's event system (not rebuilt here): PointerEventData, how far the pointer moved and where it is.
namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 delta;
		public Vector2 position;
	}
}
