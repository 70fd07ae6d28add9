// Stand-in for Unity's UI (not rebuilt here): Text, a line of text on screen.
namespace UnityEngine.UI
{
	public class Text : Graphic
	{
		public string text = "";
	}
}
