// Stand-in for the Unity engine (not rebuilt here): SkinnedMeshRenderer, a Renderer.
namespace UnityEngine
{
	public class SkinnedMeshRenderer : Renderer { }
}
