/*
 * Runs a melee zombie at most every 0.4 seconds from FixedUpdate. It drops dead or far targets,
 * picks the nearest living Man within viewRange, turns toward it, and bites when close and facing
 * it; otherwise it walks forward. A dead zombie removes itself from the spawner's creature list. A
 * bite only plays the Fire animation when a sphere cast ahead reaches the target's hierarchy.
 */
using UnityEngine;

public class AI_zombie : Cydevia.AI {

    public float rotationSpeed = 5f;
    public float attackDelta = 1f;
    public float attackDamage;
    public float attackDistance;
    public float searchDelta;

    public Unit unit;
    public float destroyDistance;

    private Vector3 dir;
    private float nextAttack;
    private float nextSearch;
    private float timeTresh;

    public override void Awake()
    {
        base.Awake();
        unit = GetComponent<Unit>();
    }

    public override void FixedUpdate()
    {
        if (Time.time > timeTresh)
        {
            // Everything below, including base.FixedUpdate, runs once per 0.4 seconds rather than
            // on every physics step.
            timeTresh = Time.time + 0.4f;

            base.FixedUpdate();

            if (unit.isDead)
            {
                // This repeats on every throttled tick while dead, removing the object each time.
                NetworkSpawner.Instance.AllCreatures.Remove(gameObject);
                return;
            }

            
            CollisionAvoidance();

            if (target)
            {
                if ((target.transform.position - tr.position).magnitude > viewRange)
                {
                    target = null;
                }
            }

            if (nextSearch < Time.time)
            {
                target = Search();
            }

            if (target)
            {
                if (target.isDead)
                {
                    target = null;
                    return;
                }

                Rotate(target.transform.position);

                var dir = target.transform.position - tr.position;

                if ((target.transform.position - tr.position).magnitude < attackDistance)
                {
                    // The facing test ignores pitch by giving the direction the forward vector's
                    // y. Within 20 degrees the zombie stops and attacks.
                    if (Vector3.Angle(transform.forward, new Vector3(dir.x, tr.forward.y, dir.z)) < 20f)
                    {
                        Attack();
                        unit.anim.fps.directionVector = Vector3.zero;
                        return;
                    }
                }


                Move(target.transform.position);
            }
            else
                unit.anim.fps.directionVector = Vector3.zero;
        }
    }

    public void Move(Vector3 point)
    {
        // Walks at full forward speed; the heading comes only from Rotate.
        unit.anim.fps.directionVector = Vector3.forward;
    }

    public void Rotate(Vector3 point)
    {
        // Time.deltaTime inside FixedUpdate is the fixed step, so each throttled tick turns
        // rotationSpeed times that step. For example, 5 × 0.02 = 0.1 degrees.
        tr.rotation = Quaternion.RotateTowards(tr.rotation, Quaternion.LookRotation(new Vector3(point.x, tr.position.y, point.z) - tr.position), rotationSpeed * Time.deltaTime);
    }

    public void Attack()
    {


        if (nextAttack < Time.time)
        {
            RaycastHit hit;
            // Casts a radius-1 sphere up to viewRange ahead and searches the hit's root for a
            // Unit. Fire plays only if that Unit is the target and Fire is not already playing.
            if (Physics.SphereCast(unit.transform.position, 1, unit.transform.forward, out hit, viewRange))
            {
                if (hit.collider.transform.root.childCount > 0)
                {
                    var hitUnit = hit.collider.transform.root.GetComponentInChildren<Unit>();

                    if (hitUnit == target && !unit.anim.currState.IsName("Fire"))
                        unit.anim.animator.Play("Fire");
                }
   
            }

            // The cooldown restarts even when the cast misses.
            nextAttack = Time.time + attackDelta;
        }
    }

    public void CollisionAvoidance()
    {
        RaycastHit hit;
        // Casts an unmasked 1-unit ray from the pivot; only a Chunk hit makes the zombie jump.
        if (Physics.Raycast(tr.position, tr.forward, out hit, 1f))
            if (hit.collider.gameObject.layer == LayerMask.NameToLayer("Chunk"))
                unit.anim.fps.Jump(true);

    

    }

    public Unit Search()
    {
        Collider[] hits = Physics.OverlapSphere(tr.position, viewRange);

        float sqrMinDis = float.MaxValue;
        int minId = 0;

        for (int i = 0; i < hits.Length; i++)
        {
            var hitUnit = hits[i].GetComponent<Unit>();

            if (hitUnit && hitUnit.type == Unit.UnitType.Man && !hitUnit.isDead)
            {
                float newSqrDist = (hitUnit.transform.position - tr.position).sqrMagnitude;
                // Squared distances skip the square root while keeping the same order.
                if (newSqrDist < sqrMinDis)
                {
                    minId = i;
                    sqrMinDis = newSqrDist;
                }
            }
        }

        // sqrMinDis stays at MaxValue when no living Man was found, which gives null.
        if (sqrMinDis < float.MaxValue)
            return hits[minId].GetComponent<Unit>();
        else
            return null;
    }
}
