// Stand-in for UFPS's vp_Timer, not rebuilt here: only the handle of a timer, which can be paused.
public static class vp_Timer
{
	public class Handle
	{
		public bool Paused;
	}
}
