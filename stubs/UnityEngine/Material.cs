// Stand-in for the Unity engine (not rebuilt here): Material, a colour and a main texture.
namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		internal Renderer owner; // the renderer this copy was made for, if any

		public Material() { }

		public Material(Material source)
		{
			if (source == null) return;
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
		}
	}
}
