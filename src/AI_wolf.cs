/*
 * Drives a networked wolf bot that scans for prey whose type is listed in food, chases and bites a
 * target, and wanders toward random points otherwise. LateUpdate first searches, then despawns the
 * bot over Photon when the local player is too far, and drops far targets. It then broadcasts
 * position and rotation changes past set thresholds before steering. An attack starts the Fire
 * animation at once and delivers damage 0.3 seconds later through SendAttackToTarget. That method
 * reports the hit over Photon and triggers a ragdoll or a network death when the hit is lethal.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class AI_wolf : Cydevia.AI
{
    public float rotationSpeed = 1f;
    public float attackDelta = 0.5f;
    public float attackDamage = 10f;
    public float attackDistance = 2f;
    public float FieldOfView = 60f;

    public float PositionTreshold;
    public float RotationTreshold;
    public float MaxDistance;

    float searchDelta = 1.5f;
    float randRotDelta = 5f;
    float nextAttack;

    public List<Unit.UnitType> food;

    private Unit unit;
    private Vector3 point;
    private bool isJump;
    private bool dead;
    private float nextSearch;
    private float nextRandRot;

    private float timeTresh;

    public AudioClip barking;
    GameObject MyEngine;

    private Vector3 PrevPosition;
    private Quaternion PrevRotation;

    public override void Awake()
    {
        base.Awake();
        unit = GetComponent<Unit>();
        MyEngine = GameObject.FindGameObjectWithTag("Engine");
      // The Zombie animation is sent to the network spawner 0.3 seconds after Awake rather than
      // during it.
      Invoke("SetZombie",0.3f);
        

    }

    void SetZombie()
    {
        if (NetworkSpawner.Instance)
        {
            NetworkSpawner.Instance.SendAnimation(gameObject.name, "Zombie");
        }
    }


    private void ReceiveDamage(float damage, Unit sender)
    {
        // Being hurt makes the attacker the target at once, replacing any current one.
        target = sender;
    }

    public void LateUpdate()
    {
        if (!target)
        {
            Search();
        }

        timeTresh = Time.time + 0.4f;
    
     
    

        if (PlayerControl.Instance)
        {
            // With a local player present, a wolf farther than viewRange from them is reported as
            // a World suicide and removed through NetworkSpawner. The frame then ends even when no
            // spawner exists. This only happens while the player's height is above -30.
            if (Vector3.Distance(this.tr.position, PlayerControl.Instance.gameObject.transform.position) > viewRange)
            {
                if (PlayerControl.Instance.gameObject.transform.position.y > -30)
                {
                    if (NetworkSpawner.Instance)
                    {
                        PhotonClient.Instance.SendDeathBot(PhotonNetwork.player, gameObject.name, "", "", 100f, "Suicide", "World", "", "", 0, false, false);
                        NetworkSpawner.Instance.Dead(gameObject.name);
                    }

                    return;
                }
            }
        }
       
        if (target)
        {
            // Targets are released 30 units inside viewRange, for example beyond 70 when viewRange
            // is 100, and that frame skips steering entirely.
            if (Vector3.Distance(this.tr.position, target.gameObject.transform.position) > (viewRange-30))
            {
                target = null;
                return;
            }
        }




        // PrevPosition only moves when a send happens, so small steps add up: with a threshold of
        // 0.5, two moves of 0.3 trigger one send.
        if (Vector3.Distance(this.transform.position, this.PrevPosition) >= this.PositionTreshold)
        {
            this.PrevPosition = this.transform.position;
            PhotonServer.Instance.SendBotCoordinatesToAllEnemies(this.transform.position, this.gameObject.name, 0);
            // Sends current position
        }
        if (Quaternion.Angle(this.transform.rotation, this.PrevRotation) >= this.RotationTreshold)
        {
            this.PrevRotation = this.transform.rotation;
            PhotonServer.Instance.SendBotRotationToAllEnemies(this.transform.rotation, this.gameObject.name);
            // Sends current rotation
        }

        CollisionAvoidance();
        Rotate();
   
        if (target)
        {
            if ((target.transform.position - tr.position).magnitude > viewRange)
            {
                target = null;
            }
        }

        if (!target)
        {
           

            if ((new Vector3(point.x, tr.position.y, point.z) - tr.position).magnitude < 2f)
                Idle();
            else
                Walk();
        }
        else
        {
            if (target.isDead)
            {
                target = null;
                return;
            }

            // The point is flattened to the wolf's height. Rotate already ran this frame, so the
            // next frame turns toward it unless RandDirection's timer replaces it first.
            point = new Vector3(target.transform.position.x, tr.position.y, target.transform.position.z);

            Run();
        }

        if (unit.Life <= 0f && !dead)
        {
            Dead();
            dead = true;
        }
    }



    public void Rotate()
    {
      
        // Called every frame, but a new point is only picked once nextRandRot has passed.
        RandDirection();
   

        tr.rotation = Quaternion.Lerp(tr.rotation, Quaternion.LookRotation(new Vector3(point.x, tr.position.y, point.z) - tr.position), rotationSpeed * Time.deltaTime);
    }

    private void RandDirection()
    {
        if (Time.time > nextRandRot)
        {
            // Points lie within 100 units; only their horizontal offset matters to steering.
            point = transform.position + UnityEngine.Random.insideUnitSphere * 100.0f;

            nextRandRot = Time.time + randRotDelta;
        }
    }

    public void Attack()
    {


        // nextAttack limits bites to one per attackDelta seconds, which is 0.5 by default.
        if (nextAttack < Time.time)
        {
            if (NetworkSpawner.Instance)
            {
                NetworkSpawner.Instance.SendAnimation(gameObject.name, "Fire");
            }
            unit.anim.animator.SetTrigger("Fire");
            // Damage lands 0.3 seconds after the Fire trigger. The target is read again at that
            // moment, so it may have changed or been cleared.
            Invoke("SendAttackToTarget",0.3f);
            nextAttack = Time.time + attackDelta;
        }
    }
    public void SendAttackToTarget()
    {

        if (target)
        {
            if (target.type == Unit.UnitType.Man)
            {

                // Only a living, non-immortal avatar takes damage here. The ragdoll check runs
                // before the damage is sent and applied.
                if (target.gameObject.GetComponent<AvatarAnim>()
                    && !target.gameObject.GetComponent<AvatarAnim>().DeathState
                    && !target.gameObject.GetComponent<AvatarAnim>().Immortal)
                {
                    CheckDamageAndActivateRagdoll(target.gameObject, attackDamage);
                    PhotonServer.Instance.SendDamageFromCreature(target.gameObject.GetComponent<AvatarAnim>().NamePlayerText.text, 
                        target.gameObject.GetComponent<AvatarAnim>().PlayerID, 
                        gameObject.name, attackDamage);
                    target.gameObject.GetComponent<AvatarAnim>().GetDamage("");
                    GameObject MyBang = Instantiate(PlayerAnimation.Instance.Bang);
                    MyBang.transform.position = target.transform.position;
                    Destroy(MyBang, 0.5f);
                }
                else
                {
                    // Otherwise the damage is reported under the local Photon player's ID in both
                    // name and ID fields, and nothing is applied locally.
                    PhotonServer.Instance.SendDamageFromCreature(PhotonNetwork.player.ID.ToString(), PhotonNetwork.player.ID.ToString(), gameObject.name, attackDamage);
                }
            }
            else
            {
                if (!target.isDead)
                {
                    CheckDamageAndActivateRagdoll(target.gameObject, attackDamage);

                    PhotonServer.Instance.SendDamageToEnemy(target.gameObject.name, target.gameObject.name, attackDamage, "Zombie",true);
                    target.GetDamage("");
                    GameObject MyBang = Instantiate(PlayerAnimation.Instance.Bang);
                    MyBang.transform.position = target.transform.position;
                    Destroy(MyBang, 0.5f);
                }
            }
        }
    }

    void CheckDamageAndActivateRagdoll(GameObject MyObject,float Damage)
    {
        // A hit is lethal when Life is at or below Damage, for example Life 10 and Damage 10.
        // Avatars go to ragdoll, while other units die over the network under this wolf's name.
        // The death sound plays for a lethal hit and the body-hit sound otherwise.
        if (MyObject.GetComponent<Unit>().Life <= Damage)
        {
            AvatarAnim MyAvaAnim = MyObject.GetComponent<AvatarAnim>();
            if (MyAvaAnim)
            {
                MyAvaAnim.DeathState = true;
                MyAvaAnim.ActivateRagdoll();
            }
            else
            {
                if (NetworkSpawner.Instance)
                {
                    PhotonClient.Instance.SendDeathBot(PhotonNetwork.player, MyObject.name, MyObject.name, "", 100f, "", gameObject.name, "", gameObject.name, 0, false, false);
                    NetworkSpawner.Instance.Dead(MyObject.name);
                }
            }

            PlayerAudio.Instance.DeathSimply();
        }
        else
        {
            PlayerAudio.Instance.BodyShoot();
        }
    }


    public void InactivateDeathPanel()
    {
        // Depends on the Engine-tagged object found in Awake carrying an Inventory.
        MyEngine.GetComponent<Inventory>().DeathPanel.SetActive(false);
    }

    public void Idle()
    {
        // The Turn float is damped toward its value over about a second using the frame's time
        // step, so gait changes blend instead of snapping.
        unit.anim.animator.SetFloat("Turn", 0.0f, 1f, Time.deltaTime);
        unit.anim.fps.directionVector = Vector3.zero;
        
    }

    public void Walk()
    {
        // Walking uses a short 0.1 damp and fires the Walk trigger again on every frame it runs.
        unit.anim.animator.SetFloat("Turn", 0.8f, 0.1f, Time.deltaTime);
        unit.anim.fps.directionVector = Vector3.forward * .5f;
        unit.anim.animator.SetTrigger("Walk");
       
    }

    public void Run()
    {

        var dir = target.transform.position - tr.position;

        if ((target.transform.position - tr.position).magnitude < attackDistance)
        {
            // A bite needs the direction to the target within 20 degrees of facing. That direction
            // takes forward's y, so pitch does not count.
            if (Vector3.Angle(transform.forward, new Vector3(dir.x, tr.forward.y, dir.z)) < 20f)
            {
                Attack();
                unit.anim.fps.directionVector = Vector3.zero;
                unit.anim.animator.SetFloat("Turn", 0f, 0f, Time.deltaTime);
                return;
            }
        }
        
        unit.anim.animator.SetFloat("Turn", 0.99f, 1f, Time.deltaTime);
        unit.anim.fps.directionVector = Vector3.forward * 1f;
    }

    public void CollisionAvoidance()
    {
        RaycastHit hit;
        // Casts 1.5 units forward against the Chunk layer only, starting just above the feet and
        // 0.1 ahead. The wolf jumps when terrain blocks the way.
        if (Physics.Raycast(tr.position + (Vector3.up * 0.02f) + (tr.forward * 0.1f), tr.forward, out hit, 1.5f, 1 << LayerMask.NameToLayer("Chunk")))
            if (hit.collider.gameObject.layer == LayerMask.NameToLayer("Chunk"))
                unit.anim.fps.Jump(false);

    
    }

    private void Dead()
    {
        Destroy(GetComponent<FPSInputController>());
        Destroy(GetComponent<CharacterMotor>());
        Destroy(GetComponent<CharacterController>());
        // The body stays for 10 seconds; disabling the script stops LateUpdate in the meantime.
        Destroy(gameObject, 10);
        enabled = false;
    }



    public void SearchKiller(string killer)
    {
        // A killer name equal to the local player's name targets the local player. Other names are
        // looked up among remote players, and target is left unchanged if none is found.
        if (GameInfo.PlayerName==killer)
        {
            if (PlayerControl.Instance)
            {
                target = PlayerControl.Instance.gameObject.GetComponent<Unit>();
            }
        }
        else
        {
            GameObject FindPlayer = SpawnDirector.Instance.FindEnemyPlayer(killer);
            if (FindPlayer)
            {
                target = FindPlayer.GetComponent<Unit>();
            }
        }
    }

    public void Search()
    {
        if (!target)
            if (Time.time > nextSearch)
            {

                // FieldOfView is used as the search radius in world units.
                Collider[] hits = Physics.OverlapSphere(tr.position, FieldOfView);

                for (int i = 0; i < hits.Length; i++)
                {

                    Unit hitUnit = hits[i].GetComponent<Unit>();
                    if (!hitUnit)
                        hitUnit = hits[i].GetComponentInParent<Unit>();

                    if (hitUnit && food.Contains(hitUnit.type) && !hitUnit.isDead)
                    {
                        // The first living prey in collider order wins, not the nearest. A found
                        // target returns before nextSearch is updated, so that timer only advances
                        // when nothing is found.
                        target = hitUnit;
                        return;
                    }
                }
                nextSearch = Time.time + searchDelta;
            }

    }

}
