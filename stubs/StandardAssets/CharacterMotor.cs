// Stand-in for Unity Standard Assets' CharacterMotor, not rebuilt here: moves its object by inputMoveDirection at
// speed each frame; a jump while grounded rises 1 and, on flat ground, comes down after 0.5 s. Gravity: with no jump
// under way and no collider just under it (a downward Physics.Raycast), it falls, faster each frame, and stops on the
// collider below, resting 0.1 above it as the spawn points do (a body set down on a top comes to the same rest); a
// jump comes down the same way, so a jump onto a raised chunk ends on top of it.
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
	// Launched at 4h/T and pulled down at 8h/T², a jump of height h = 1 lasts T = 0.5 s.
	const float JumpSpeed = 8f, Gravity = -32f, JustUnder = 0.2f, Rest = 0.1f;

	public Vector3 inputMoveDirection;
	public bool inputJump;
	public bool grounded = true;
	public float speed = 6f;
	/// <summary>Vertical speed, up positive; 0 while standing.</summary>
	float climb;
	bool jumping;

	void Update()
	{
		transform.position += inputMoveDirection * speed * Time.deltaTime;
		if (inputJump && grounded && !jumping)
		{
			jumping = true;
			climb = JumpSpeed;
		}
		RaycastHit hit;
		if (climb == 0 && Physics.Raycast(transform.position, -Vector3.up, out hit, JustUnder))
		{
			grounded = true;
			// A body set down on the collider's top (a spawn climbed out of the voxels) comes to the same rest.
			hit.collider.Box(out _, out Vector3 top);
			if (transform.position.y < top.y + Rest)
				transform.position = new Vector3(transform.position.x, top.y + Rest, transform.position.z);
			return;
		}
		grounded = false;
		climb += Gravity * Time.deltaTime;
		float step = climb * Time.deltaTime;
		if (step < 0 && Physics.Raycast(transform.position, -Vector3.up, out hit, Rest - step))
		{
			hit.collider.Box(out _, out Vector3 top);
			transform.position = new Vector3(transform.position.x, top.y + Rest, transform.position.z);
			climb = 0;
			jumping = false;
			grounded = true;
			return;
		}
		transform.position += Vector3.up * step;
	}
}
