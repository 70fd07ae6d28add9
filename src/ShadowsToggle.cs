/*
 * Forwards a UI pointer click on this object to Options.ShadowsOnOff.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ShadowsToggle : MonoBehaviour, IPointerClickHandler
{
	void Start()
	{
	}

	public void OnPointerClick(PointerEventData eventData)
	{	
		Options.Instance.ShadowsOnOff();
	}
}
