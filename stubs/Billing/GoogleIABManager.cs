// Stand-in for the Google Play in-app billing plug-in (GoogleIABManager, its events), not rebuilt here: billing is
// never supported; only GoogleIAB.init raises an event, billingNotSupportedEvent.
using System;
using UnityEngine;

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;

	static GoogleIABManager()
	{
		Host.Resetting += () => { billingSupportedEvent = null; billingNotSupportedEvent = null; };
	}

	internal static void NotSupported(string error)
	{
		billingNotSupportedEvent?.Invoke(error);
	}
}
