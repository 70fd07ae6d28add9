// Stand-in for the Unity engine (not rebuilt here): ForceMode, how Rigidbody.AddForce applies a force.
namespace UnityEngine
{
	public enum ForceMode { Impulse }
}
