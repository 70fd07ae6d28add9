// Stand-in for Unity's UI (not rebuilt here): Image, a sprite on screen, filled by fillAmount.
namespace UnityEngine.UI
{
	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}
}
