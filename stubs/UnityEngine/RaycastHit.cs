// Stand-in for the Unity engine (not rebuilt here): RaycastHit, what a Physics cast hit and where.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}
}
