// Stand-in for the Unity engine (not rebuilt here): Texture, the base of Texture2D.
namespace UnityEngine
{
	public class Texture : Object { }
}
