/*
 * Wanders a deer toward a random point that changes every randRotDelta seconds or when it takes
 * damage, idling within 2 units of that point and walking otherwise. Each LateUpdate jumps over
 * terrain ahead, turns toward the point and picks a speed. While a target is within viewRange it
 * switches to the full-speed RunAway gait. When hp reaches zero it tips over into a physics body
 * and disables itself.
 */
using UnityEngine;

public class AI_deer : Cydevia.AI
{
    public float rotationSpeed = 1f;

    private Unit unit;
    private Vector3 point;
    private float randRotDelta = 10f;
    private float nextRandRot;
    /// <summary>
    /// Set right after Dead so the death steps run only once.
    /// </summary>
    private bool dead;



    public override void Awake()
    {
        base.Awake();
        unit = GetComponent<Unit>();
    }

    private void ReceiveDamage(float damage, Unit sender)
    {
        // Damage only redirects the deer: it gets a fresh random point and its timer restarts.
        RandDirection();
    }

    public void LateUpdate()
    {

        CollisionAvoidance();
        Rotate();

        if (!target)
        {
            if ((new Vector3(point.x, tr.position.y, point.z) - tr.position).magnitude < 2f)
                Idle();
            else
                Walk();
        }

        if (target)
        {
            if ((target.transform.position - tr.position).magnitude < viewRange)
            {
                // RunAway only changes speed; the heading still comes from Rotate and point.
                RunAway();
            }
        }

        if (target)
        {
            if ((target.transform.position - tr.position).magnitude > viewRange)
            {
                target = null;
            }
        }

        if (unit.hp <= 0f && !dead)
        {
            Dead();
            dead = true;
        }
    }



    private void Dead()
    {
        Destroy(GetComponent<FPSInputController>());
        Destroy(GetComponent<CharacterMotor>());
        Destroy(GetComponent<CharacterController>());
        if (GetComponent<Animator>())
            GetComponent<Animator>().enabled = false;
        // Rolling 90 degrees on z lays the body on its side before the added Rigidbody takes over.
        tr.Rotate(new Vector3(0, 0, 90));
        GetComponent<BoxCollider>().enabled = true;
        gameObject.AddComponent<Rigidbody>();
        enabled = false;
    }


    public void Rotate()
    {
        if (Time.time > nextRandRot)
            RandDirection();

        // The lerp factor is rotationSpeed times frame time. For example, 1 × 0.02 covers 2% of
        // the remaining angle each frame, so turning slows as the deer nears the point's
        // direction.
        tr.rotation = Quaternion.Lerp(tr.rotation, Quaternion.LookRotation(new Vector3(point.x, tr.position.y, point.z) - tr.position), rotationSpeed * Time.deltaTime);
    }

    private void RandDirection()
    {
        // The sphere offset has a vertical part; Rotate and the idle check ignore it by flattening
        // the point to the deer's height.
        point = transform.position + Random.insideUnitSphere * 100.0f;
        nextRandRot = Time.time + randRotDelta;
    }

    public void Idle()
    {
        unit.anim.animator.SetFloat("Speed", 0f, 1f, Time.deltaTime);
        unit.anim.fps.directionVector = Vector3.zero;
    }

    public void Walk()
    {
        unit.anim.animator.SetFloat("Speed", 0.05f, 1f, Time.deltaTime);
        unit.anim.fps.directionVector = Vector3.forward * 0.5f;
    }



    public void RunAway()
    {
        unit.anim.animator.SetFloat("Speed", 0.99f, 1f, Time.deltaTime);
        unit.anim.fps.directionVector = Vector3.forward * 1f;
    }


   

    public void CollisionAvoidance()
    {
        RaycastHit hit;
        if (Physics.Raycast(tr.position + (Vector3.up * 0.02f) + (tr.forward * 0.5f), tr.forward, out hit, 1.5f, 1 << LayerMask.NameToLayer("Chunk")))
            if (hit.collider.gameObject.layer == LayerMask.NameToLayer("Chunk"))
                unit.anim.fps.Jump(false);

     
    }
}
