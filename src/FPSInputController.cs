using UnityEngine;

[AddComponentMenu("Character/FPS Input Controller")]
[RequireComponent(typeof(CharacterMotor))]
public class FPSInputController : MonoBehaviour
{
    public CharacterMotor motor { get; private set; }
    public Vector3 directionVector;
    public bool isGrounded;
    bool InitJump;
    float nextJumpOff;

    void Awake() {
        motor = GetComponent<CharacterMotor>();
    }

    public void Jump(bool checkGround = true)
    {
        if (checkGround)
        {
            if (isGrounded)
            {
                motor.inputJump = true;
                InitJump = true;
                motor.grounded = true;
                // Keeps inputJump held for 0.4 seconds so the motor sees it across several frames;
                // Update clears it once this time passes.
                nextJumpOff = Time.time + 0.4f;
                if(Camera.main.GetComponent<Animator>())
                    Camera.main.GetComponent<Animator>().SetTrigger("JumpStart");
            }
        }
        else
        {
            // Forces a jump even in midair, used as knockback when damage is received.
            isGrounded = true;
            motor.grounded = true;
            motor.inputJump = true;
            nextJumpOff = Time.time + 0.4f;
        }
    }

    /// <summary>
    /// Rotating by the transform turns the local input into world space every frame; a zero vector
    /// stops the motor.
    /// </summary>
    void Update() {
        if (nextJumpOff < Time.time)
            motor.inputJump = false;
        // Grounded only when a 0.2 unit ray downward hits the Chunk layer, so other colliders
        // under the player do not count.
        if (Physics.Raycast(transform.position, -1*Vector3.up, 0.2f, (1 << LayerMask.NameToLayer("Chunk")) ))
        {
            isGrounded = true;
            if (InitJump && Camera.main.GetComponent<Animator>())
            {
                // JumpEnd fires only once the camera animator has returned to the idle state, so a
                // landing during JumpStart waits until it finishes.
                if (Camera.main.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("MainIdle 0"))
                {
                    Camera.main.GetComponent<Animator>().SetTrigger("JumpEnd");
                    InitJump = false;
                }
            }
        }else
            isGrounded = false;


        // If we are given an absolute direction vector as input
        if (directionVector != Vector3.zero)
        {
            // Set the motors move speed as the length of that vector
            float directionLength = directionVector.magnitude;
            // Normalize first, then clamp the length to 1 and square it, so 0.5 becomes 0.25 while
            // 1 stays 1.
            directionVector = directionVector / directionLength;
            directionLength = Mathf.Min(1, directionLength);

            // Make the input vector more sensitive towards the extremes and less sensitive in the middle
            // This makes it easier to control slow speeds when using analog sticks
            directionLength = directionLength * directionLength;

            // Multiply the normalized direction vector by the modified length
            directionVector = directionVector * directionLength;
        }

        // Apply the direction to the CharacterMotor
        motor.inputMoveDirection = transform.rotation * directionVector;
    }
}
