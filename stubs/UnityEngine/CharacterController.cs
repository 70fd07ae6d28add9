// Stand-in for the Unity engine (not rebuilt here): CharacterController, a 1×2×1 box centred on its object whose
// velocity is measured from how far the object moved since the last frame (Physics.Step).
namespace UnityEngine
{
	public class CharacterController : Collider
	{
		public Vector3 velocity { get; internal set; }
		internal Vector3 last;
		internal bool measured;

		internal override Vector3 Size => new Vector3(1, 2, 1);
	}
}
