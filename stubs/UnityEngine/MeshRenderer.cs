// Stand-in for the Unity engine (not rebuilt here): MeshRenderer, a Renderer.
namespace UnityEngine
{
	public class MeshRenderer : Renderer { }
}
