// Stand-in for the Unity engine (not rebuilt here): RenderingPath, how a Camera renders.
namespace UnityEngine
{
	public enum RenderingPath { Forward }
}
