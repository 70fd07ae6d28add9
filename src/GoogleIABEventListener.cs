/*
 * Logs whether in-app billing is supported by subscribing to the two static billing events while
 * enabled and unsubscribing when disabled.
 */
using UnityEngine;

public class GoogleIABEventListener : MonoBehaviour
{
	public static GoogleIABEventListener Instance {get; private set;}
	
	void OnEnable()
	{
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
	}
	
	void OnDisable()
	{
		// Unsubscribing here stops the static events from holding this object after it is
		// disabled.
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
	}

	private void billingSupportedEvent()
	{
		Debug.Log( "billingSupportedEvent" );
	}


	private void billingNotSupportedEvent( string error )
	{
		Debug.Log( "billingNotSupportedEvent: " + error );
	}
	
}
