// Stand-in for the Unity engine (not rebuilt here): Collision, what OnCollisionEnter receives: the other object
// and its collider.
namespace UnityEngine
{
	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
	}
}
