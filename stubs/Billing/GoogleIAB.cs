// Stand-in for the Google Play in-app billing plug-in (GoogleIAB, its calls), not rebuilt here: there is no store,
// so init answers that billing is not supported (GoogleIABManager.billingNotSupportedEvent).
public static class GoogleIAB
{
	public static void init(string publicKey)
	{
		GoogleIABManager.NotSupported("billing is not available: no store on this machine");
	}
}
