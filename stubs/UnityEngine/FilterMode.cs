// Stand-in for the Unity engine (not rebuilt here): FilterMode, how a texture is sampled.
namespace UnityEngine
{
	public enum FilterMode { Point, Bilinear }
}
