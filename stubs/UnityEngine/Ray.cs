// Stand-in for the Unity engine (not rebuilt here): Ray, only named as a field type by the game.
namespace UnityEngine
{
	public struct Ray { }
}
