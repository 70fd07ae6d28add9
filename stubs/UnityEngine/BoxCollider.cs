// Stand-in for the Unity engine (not rebuilt here): BoxCollider, a box of the given centre and size in the
// object's space (scaled by its world scale; the box stays axis-aligned).
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override Vector3 Center => transform.position + transform.rotation * Vector3.Scale(center, WorldScale);
		internal override Vector3 Size => Vector3.Scale(size, WorldScale);
	}
}
