/*
 * Takes a dragged UI object as a child when it is dropped here, but only while the slot is empty;
 * item returns the first child, or null when there is none.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Slot : MonoBehaviour, IDropHandler 
{
	public UnityEngine.GameObject item
	{
		get
		{
			if (transform.childCount > 0)
				return transform.GetChild (0).gameObject;
            else
                return null;
		}
	}

    public void OnDrop(PointerEventData eventData)
    {
        if (!item)
            DragHandler.DragObject.transform.SetParent(transform);   
    }
}
