using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Lets an inventory item be dragged onto a Slot; it snaps into its slot when let go.
/// </summary>
public class DragHandler : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	/// <summary>
	/// The item being dragged, null when none.
	/// </summary>
	public static GameObject DragObject;

	public void OnBeginDrag(PointerEventData eventData)
	{
		DragObject = gameObject;
	}

	public void OnDrag(PointerEventData eventData)
	{
		transform.position += new Vector3(eventData.delta.x, eventData.delta.y, 0);
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		DragObject = null;
		transform.localPosition = Vector3.zero;
	}
}
