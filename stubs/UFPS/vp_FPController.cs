// Stand-in for UFPS's first-person controller, not rebuilt here: the two motor settings the game sets.
using UnityEngine;

public class vp_FPController : MonoBehaviour
{
	public bool MotorFreeFly;
	public float PhysicsGravityModifier;
}
