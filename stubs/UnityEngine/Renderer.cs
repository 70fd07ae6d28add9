// Stand-in for the Unity engine (not rebuilt here): Renderer (draws nothing). Reading material gives the renderer
// its own copy of the shared material, so changing it leaves the shared one (and other renderers) alone.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;

		public Material material
		{
			get
			{
				if (sharedMaterial == null || sharedMaterial.owner != this) sharedMaterial = new Material(sharedMaterial) { owner = this };
				return sharedMaterial;
			}
			set => sharedMaterial = value;
		}
	}
}
