// Stand-in for Unity's UI (not rebuilt here): InputField, a box of typed text.
namespace UnityEngine.UI
{
	public class InputField : Behaviour
	{
		public string text = "";
	}
}
