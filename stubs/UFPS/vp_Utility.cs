// Stand-in for UFPS's vp_Utility, not rebuilt here: the cursor lock flag (no cursor here).
public static class vp_Utility
{
	public static bool LockCursor;
}
