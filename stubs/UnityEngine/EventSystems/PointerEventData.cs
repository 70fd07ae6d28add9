// Stand-in for Unity's event system (not rebuilt here): PointerEventData, the pointer's move and position, and the
// object being dragged.
namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 delta, position;
		public GameObject pointerDrag;
	}
}
