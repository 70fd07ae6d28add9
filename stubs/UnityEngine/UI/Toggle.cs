// Stand-in for Unity's UI (not rebuilt here): Toggle, an on/off box.
namespace UnityEngine.UI
{
	public class Toggle : Behaviour
	{
		public bool isOn = true;
	}
}
