// Stand-in for the Unity engine (not rebuilt here): Ray, an origin and a direction.
namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
	}
}
