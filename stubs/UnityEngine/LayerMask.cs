// Stand-in for the Unity engine (not rebuilt here): LayerMask, with the project's fixed table of layer names.
namespace UnityEngine
{
	public struct LayerMask
	{
		/// <summary>The layer's index, or -1 for a name not in the table.</summary>
		public static int NameToLayer(string layerName) => layerName switch
		{
			"Default" => 0, "TransparentFX" => 1, "Ignore Raycast" => 2, "Water" => 4, "UI" => 5, "Player" => 8, "Chunk" => 9,
			_ => -1
		};
	}
}
