/*
 * Forwards a UI pointer click on this object to Options.SoundOnOff.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SoundToggle : MonoBehaviour, IPointerClickHandler
{
	void Start()
	{
	}

	public void OnPointerClick(PointerEventData eventData)
	{	
		Options.Instance.SoundOnOff();
	}
}
