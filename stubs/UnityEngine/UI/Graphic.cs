// Stand-in for Unity's UI (not rebuilt here): Graphic, the coloured base of Text and Image (draws nothing).
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}
}
