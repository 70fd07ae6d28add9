/*
 * Tracks a unit's health and death. The hp setter caps values at maxHp, but ReceiveDamage lowers
 * the backing field and Life directly. Death runs once: it starts the death animation, turns Man
 * and Zombie units into physics ragdolls, disables any deer or wolf AI and movement components,
 * and asks the network spawner to delete the object three seconds later.
 */
using System.Collections.Generic;
using UnityEngine;

public class Unit : MonoBehaviour
{
    public enum UnitType { Man = 0, Zombie = 1, Wolf = 2, Deer = 3, Werwolf=4, Bear = 5 }
    public UnitType type;
    public bool GrenadeHit = false;
    public GameObject SmallBang;
    public List<Rigidbody> ragdoll;
    public AnimationController anim;
    public Unit killer;
    public float Life;
    public ushort ResourceAdd, ResourceAddQuant;
    public ParticleSystem DeathPS, BeatPS;
    public GameObject NewDust;

    float _hp;
    public float maxHp = 100;
    public float hp
    {
        get
        {
            return _hp;
        }
        set
        {
            // Only the upper bound is clamped: setting 150 with maxHp 100 stores 100, while
            // negative values are kept as given.
            _hp = value;
            if (_hp > maxHp)
                _hp = maxHp;
        }
    }

    Ray ray;
    RaycastHit hit;
    float removeTime = float.PositiveInfinity;
    float removeDelta = 2f;
    public bool isDead;

    void Awake(){
        if (this.tag == "Creature")
        {
            // Creature-tagged objects need children at indices 1 to 3, or GetChild throws.
            DeathPS = transform.GetChild(2).GetComponent<ParticleSystem>();
            BeatPS = transform.GetChild(1).GetComponent<ParticleSystem>();
            DeathPS.Stop();
            BeatPS.Stop();
        }
        Init();
        if (this.tag == "Creature")
        {
            NewDust = transform.GetChild(3).gameObject;
        }

    }

    void Start(){

    }

    public void GrenadeHitNormalize(){
        GrenadeHit = false;
    }

    public void Init(){
        anim = GetComponent<AnimationController>();
        hp = maxHp;
    }

    public void InitRagdoll()
    {
        // Does nothing unless isDead is already true, so Death sets isDead before calling this.
        if (!isDead)
            return;
        Rigidbody[] ragdoll = GetComponentsInChildren<Rigidbody>();
        foreach(Rigidbody rb in ragdoll)
        {
            rb.isKinematic = false;
            // Every child rigidbody needs a Collider, or this line throws.
            rb.gameObject.GetComponent<Collider>().enabled = true;
        }
    }

    public void RemoveRagdoll()
    {
        Rigidbody[] ragdoll = GetComponentsInChildren<Rigidbody>();
        foreach (Rigidbody rb in ragdoll)
        {
            rb.isKinematic = true;
        }
    }

    public void GetDamage(string Weapoon = "")
    {
        // Any weapon string except "Suicided" spawns a SmallBang effect 1.8 units above the unit,
        // destroyed after half a second.
        if (Weapoon != "Suicided")
        {
            GameObject bang =  Instantiate(SmallBang);
            bang.transform.position = this.gameObject.transform.position + new Vector3(0, 1.8f, 0);
            Destroy(bang, 0.5f);
        }
    }

    public void ReceiveDamage(float damage)
    {
        // Jump(false) skips the ground check, so a player unit is pushed upward on every hit.
        if (GetComponent<FPSInputController>())
            GetComponent<FPSInputController>().Jump(false);
        // Writes the backing field, skipping the clamp, so hp can drop below zero.
        _hp -= damage;
        Life -= damage;
        if (Life <= 0)
        { 
        }
    }

    public void SetColorMeshNormal(){
        if(this.name == "sk_bug")
            transform.GetChild(0).GetComponent<Renderer>().material.color = Color.white;
        else
            transform.GetChild(0).GetChild(0).GetComponent<Renderer>().material.color = Color.white;
        BeatPS.Stop();
    }

    public void Death()
    {
        // The isDead check makes repeat calls do nothing; a child Animator must exist.
        if (GetComponentInChildren<Animator>().isActiveAndEnabled && !isDead)
        {
            isDead = true;
            Invoke("DelayedDelete", 3f);
            GetComponentInChildren<Animator>().SetTrigger("Death");
            if (GameInfo.GameMode == "Survival")
            {
                ZombieWave.Instance.ZombieCount--;
                ZombieWave.Instance.RenewData();
            }
            if (type == UnitType.Man || type == UnitType.Zombie)
            {
                // Disabling the Animator first stops animation from overriding the ragdoll's
                // physics.
                GetComponentInChildren<Animator>().enabled = false;
                InitRagdoll();
            }
            if (GetComponent<AI_deer>())
                GetComponent<AI_deer>().enabled = false;
            if (GetComponent<AI_wolf>())
                GetComponent<AI_wolf>().enabled = false;
            if (GetComponent<CharacterMotor>())
                GetComponent<CharacterMotor>().enabled = false;
            if (GetComponent<CharacterController>())
                GetComponent<CharacterController>().enabled = false;
        }
    }

    void DelayedDelete()
    {
        // The creature is deleted by object name, and only when a NetworkSpawner instance exists.
        if(NetworkSpawner.Instance)
            NetworkSpawner.Instance.DeleteCreature(gameObject.name);
    }
}
