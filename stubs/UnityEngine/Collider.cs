// Stand-in for the Unity engine (not rebuilt here): Collider, an axis-aligned box in world space (a unit box scaled
// by the object's world scale unless a subclass says otherwise), on its object's layer.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;

		internal virtual Vector3 Center => transform.position;
		internal virtual Vector3 Size => WorldScale;

		internal Vector3 WorldScale
		{
			get
			{
				var s = Vector3.one;
				for (var t = transform; t != null; t = t.parent) s = Vector3.Scale(s, t.localScale);
				return s;
			}
		}

		internal void Box(out Vector3 min, out Vector3 max)
		{
			var s = Size;
			var half = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)) * 0.5f;
			min = Center - half;
			max = Center + half;
		}
	}
}
