// Stand-in for Unity Standard Assets' CharacterMotor, not rebuilt here: moves its object by inputMoveDirection at
// speed each frame; a jump while grounded rises JumpHeight and lands back over JumpSeconds.
using System;
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
	const float JumpSeconds = 0.5f, JumpHeight = 1f;

	public Vector3 inputMoveDirection;
	public bool inputJump;
	public bool grounded = true;
	public float speed = 6f;
	/// <summary>Time.time when the jump under way began; -1 on the ground.</summary>
	float jumpStart = -1f;
	/// <summary>Height the jump under way has added.</summary>
	float lift;

	void Update()
	{
		Vector3 move = inputMoveDirection * speed * Time.deltaTime;
		if (inputJump && grounded && jumpStart < 0)
		{
			jumpStart = Time.time;
			grounded = false;
		}
		if (jumpStart >= 0)
		{
			float t = (Time.time - jumpStart) / JumpSeconds;
			float height = t >= 1 ? 0 : JumpHeight * (1 - Math.Abs(2 * t - 1));
			move.y += height - lift;
			lift = height;
			if (t >= 1)
			{
				jumpStart = -1f;
				grounded = true;
			}
		}
		transform.position += move;
	}
}
