// Stand-in for the Unity engine (not rebuilt here): Collision, what OnCollisionEnter receives: the other object.
namespace UnityEngine
{
	public class Collision
	{
		public GameObject gameObject;
	}
}
