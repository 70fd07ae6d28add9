// Stand-in for the Unity engine (not rebuilt here): RaycastHit, the collider a Physics cast hit.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Collider collider;
	}
}
