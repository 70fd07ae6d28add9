// Stand-in for the Unity engine (not rebuilt here): Sprite, a picture cut from a texture, named after it.
namespace UnityEngine
{
	public class Sprite : Object
	{
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
			=> new Sprite { name = texture ? texture.name : "" };
	}
}
