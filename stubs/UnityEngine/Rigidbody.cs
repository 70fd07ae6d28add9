// Stand-in for the Unity engine (not rebuilt here): Rigidbody. A non-kinematic body falls with gravity and moves
// by its velocity each frame (Physics.Step); it has no collision response.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;

		/// <summary>An impulse of a body of mass 1: the velocity changes by force (Impulse is the only mode the game uses).</summary>
		public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
	}
}
