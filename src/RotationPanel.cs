/*
 * Turns the player around Y on horizontal drags and tilts the chest on vertical drags, then limits
 * chest pitch to about 66 degrees either way.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(UnityEngine.UI.Image))]
public class RotationPanel : MonoBehaviour,IEventSystemHandler, IDragHandler, IEndDragHandler {

	public Transform player;
	public Transform chest;

	public float sensX, sensY;

	public void OnDrag(PointerEventData data)
	{
		player.Rotate (new Vector3 (0, data.delta.x * sensX, 0));
		chest.Rotate( new Vector3(-data.delta.y * sensY, 0, 0));
		// Dividing by 57.32 converts degrees to radians. A negative sine means the pitch is
		// between 180 and 360 degrees, so once the cosine drops below 0.4 the pitch is set to 360
		// minus acos(0.4), about 293.5 degrees.
		if(System.Math.Sin(chest.localEulerAngles.x / 57.32) < 0)
		{
			if(System.Math.Cos(chest.localEulerAngles.x / 57.32) < 0.4f)
			{
				chest.localEulerAngles = new Vector3(360 - (float)(System.Math.Acos(0.4)*57.32), chest.localEulerAngles.y, chest.localEulerAngles.z);
			}
		}
		if(System.Math.Sin(chest.localEulerAngles.x / 57.32) > 0)
		{
			if(System.Math.Cos(chest.localEulerAngles.x / 57.32) < 0.4f)
			{
				chest.localEulerAngles = new Vector3((float)(System.Math.Acos(0.4)*57.32), chest.localEulerAngles.y, chest.localEulerAngles.z);

			}
		}
	}
	
	public void OnEndDrag(PointerEventData eventData)
	{
		
	}
}
