/*
 * Drives a networked or bot-controlled character's visible body from values written into its
 * public fields. Each frame Update eases the object toward PositionPlayer, derives a direction
 * from the frame's displacement and passes it to Walk, which sets the Animator's Turn and Speed
 * and plays footsteps. Game-mode checks choose the zombie material, hit points and a repeating
 * groan. Other methods spawn weapon projectiles and hit effects, toggle between animation and
 * ragdoll physics, and map animation names to Animator triggers. Death sets DeathState, which
 * stops all movement in Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class BotAnim : MonoBehaviour
{

	Animator AvatarAnimator;
	public PlayerSkin AvatarSkin;
	public Rigidbody MainBody;
	public Material Counter;

    public Material ZombieM, ZombiePapaM;
	public bool FirstStart = true;
	public GameObject NamePlayerCanvas;
	public string ID;
	public AudioSource DeathSound, ZombieHitAS, FootstepsAS;
	public AudioClip[] Footsteps;
	public AudioClip[] ZombieSND;
	public AudioClip[] ZombieHitSND;
	public bool Immortal = true;
    /// <summary>
    /// Picks a random groan, plays it only if the source is idle, then reschedules itself whether
    /// or not a clip played, so once started it repeats every 5 to 7 seconds.
    /// </summary>
    public void ZombieSound()
    {
        // The integer overload of Random.Range excludes the upper bound, so i is 0, 1 or 2 and
        // ZombieSND needs at least three clips.
        int i = Random.Range(0, 3);
        if (ZombieSND[0] && !ZombieHitAS.isPlaying)
        {
            ZombieHitAS.clip = ZombieSND[i];
            ZombieHitAS.Play();
        }
        Invoke("ZombieSound", Random.Range(5f, 7f));
    }
    /// <summary>
    /// Only sets something in the listed modes. In Infection a regular zombie gets 400 life and a
    /// ZombiePapa 800; in Zombie or Invasion any zombie gets 200. Non-zombies and other modes are
    /// left untouched.
    /// </summary>
    public void CheckZombie()
    {
        if(GameInfo.GameMode == "Infection")
        {
            if (Zombie && ZombiePapa == false)
            {
                PlayerMesh.material = this.ZombieM;
                gameObject.GetComponent<Unit>().Life = 400;
            }
            else if (Zombie && ZombiePapa == true)
            {
                PlayerMesh.material = this.ZombiePapaM;
                gameObject.GetComponent<Unit>().Life = 800;
            }
        }
        else if(GameInfo.GameMode == "Zombie" || GameInfo.GameMode == "Invasion")
        {
            if(Zombie)
            {
                PlayerMesh.material = this.ZombieM;
                gameObject.GetComponent<Unit>().Life = 200;
            }
        }
    }
    /// <summary>
    /// Runs its body only while AvatarAnimator is unset, so the animator lookup and ragdoll reset
    /// happen once. PlayAnim calls it so the animator exists before any trigger is set.
    /// </summary>
    public void InitAvatar() {
		if(AvatarAnimator == null) {
            AvatarAnimator = this.GetComponentInChildren<Animator>();
			// Overwrites whatever FootstepsAS was assigned with this object's own AudioSource.
			FootstepsAS = GetComponent<AudioSource>();
			ActivateDeactivateRagdoll();
			SetIdle();
		}
	}

	public GameObject[] Flashes;
	public GameObject Bullet;
	public GameObject Grenade;
	public GameObject Rocket;

    public GameObject GobGO;
	public GameObject SmallBang;

	public SkinnedMeshRenderer PlayerMesh;
	public Vector3 PositionPlayer, PrevPosition, Velocity;
	public Quaternion RotationPlayer;
	public GameObject PlayerChest;

	public UnityEngine.UI.Text NamePlayerText;
	public string PlayerID = "-0";
	public string PlayerAnimation = string.Empty;
	public float Treshold;

	public float TempTime, TempColorTime;
	public float tempRotationChest, RotationChest;
	public int XP;
	public bool Fire;
	public bool ColorAvatar, ShowNickname;
	public bool DeathState;
    public bool Zombie;
    public bool ZombiePapa;


    private void Start()
	{
        TempTime = Time.time;
		PositionPlayer = transform.position;

		RotationPlayer = transform.rotation;

		ActivateDeactivateRagdoll();

		// The name canvas starts at zero scale, so nothing shows until something scales it back
		// up.
		NamePlayerCanvas.transform.localScale = Vector3.zero;

        if (GameInfo.GameMode == "Infection" || GameInfo.GameMode == "Zombie")
        {
            if (ID == "Terror")
            {
                ZombieSound();
            }
        }

        // For the first 3 seconds after spawning, Immortal stays true.
        Invoke("GetOffImmortal", 3f);

		PlayAnim("Zombie");
	}

	private void Update()
	{
		if(!DeathState) {
			// Eases toward the last received position instead of snapping. At Treshold 10 and 60
			// fps, each frame covers about a sixth of the remaining gap.
			transform.position = Vector3.Lerp(transform.position, PositionPlayer, Treshold * Time.deltaTime);
			// Normalizing leaves either a unit vector or zero, so the 0.3 check below just
			// separates moving from standing still.
			Velocity = (transform.position - this.PrevPosition).normalized;
			this.PrevPosition = transform.position;
			if(Velocity.sqrMagnitude > 0.3) {
				Walk(Velocity);
			}
			else Walk(Vector3.zero);
			if(Fire) {
				PlayAnim("Fire");
				Fire = false;
			}
		}
	}

	/// <summary>
	/// Any weapon name except "Suicided" spawns a short-lived burst 1.8 units above the object's
	/// origin.
	/// </summary>
	public void GetDamage(string Weapoon = "")
	{
		if(Weapoon != "Suicided") {
			GameObject MyBang = Instantiate(SmallBang);
			MyBang.transform.position = gameObject.transform.position + new Vector3(0f, 1.8f, 0f);
			Destroy(MyBang, 0.5f);
		}
	}

	public void GetOffImmortal()
	{
		Immortal = false;
	}

	public void SetColorMeshNormal()
	{
		this.PlayerMesh.material.color = Color.white;
	}


    public void Walk(Vector3 move) {
		if (move.magnitude > 1f || move.magnitude < -1f) move.Normalize();
		// Converts the world direction into the character's local space, so z means forward and x
		// means sideways.
		move = transform.InverseTransformDirection(move);


		// Atan2(x, z) is the heading in radians relative to facing. A pure sideways move gives
		// about 1.57, which is clamped to 0.8, and forward movement gives 0.8 Speed after
		// clamping.
		float Turn = Mathf.Atan2(move.x, move.z);
		if(Turn >= 0.8f) {
			Turn = 0.8f;
		}
		else if(Turn <= -0.8f) {
			Turn = -0.8f;
		}

		float Speed = move.z;
		if(Speed >= 0.8f) {
			Speed = 0.8f;
		}
		else if(Speed < -0.8f) {
			Speed = -0.8f;
		}

		// The 0.1 damp time smooths the parameter change over frames instead of jumping.
		GetComponentInChildren<Animator> ().SetFloat ("Turn", Turn, 0.1f, Time.deltaTime);
		
		GetComponentInChildren<Animator> ().SetFloat ("Speed", Speed , 0.1f, Time.deltaTime);

		// A zero vector from a stationary frame skips this, so footsteps only start while moving
		// and never overlap.
		if (move.z != 0 || move.x != 0) {
			if (!FootstepsAS.isPlaying) {
				FootstepsAS.clip = Footsteps[Random.Range (0, Footsteps.Length)];
				FootstepsAS.Play ();
			}
		}
 	}

    public void ThrowGrenade(Vector3 PositionOfGrenade, Quaternion RotationOfGrenade, Vector3 Impulse)
	{
		GameObject Grenade = Instantiate(this.Grenade, PositionOfGrenade, RotationOfGrenade);
		Grenade.GetComponent<Rigidbody>().AddForce(Impulse, ForceMode.Impulse);
	}

    public void LaunchRocket(Vector3 PositionOfGrenade, Quaternion RotationOfGrenade, Vector3 Impulse)
    {
        GameObject MyRocket = Instantiate(Rocket, PositionOfGrenade, RotationOfGrenade);
        MyRocket.GetComponent<Rigidbody>().AddForce(Impulse, ForceMode.Impulse);
    }

    public void Gob(Vector3 PositionOfGrenade, Quaternion RotationOfGrenade, Vector3 Impulse)
    {
        GameObject MyGob = Instantiate(GobGO, PositionOfGrenade, RotationOfGrenade);
        MyGob.GetComponent<Rigidbody>().AddForce(Impulse, ForceMode.Impulse);
    }

    /// <summary>
    /// Only the trigger and flag are set here; ragdoll physics stays off unless ActivateRagdoll is
    /// called.
    /// </summary>
    public void Death() {
        if(AvatarAnimator != null) {
            AvatarAnimator.SetTrigger("Death");
        }
        DeathState = true;
	}

	/// <summary>
	/// Puts every child rigidbody under animation control and re-enables the Animator, which is the
	/// inverse of ActivateRagdoll.
	/// </summary>
	public void ActivateDeactivateRagdoll()
	{
		foreach(Rigidbody bone in GetComponentsInChildren<Rigidbody> ()) { bone.isKinematic = true; }
		if(GetComponentInChildren<Animator>().isActiveAndEnabled == false) {
			GetComponentInChildren<Animator>().enabled = true;
		}
	}

	/// <summary>
	/// Does nothing if the Animator is already off. Each child rigidbody must carry a Collider,
	/// because that collider is enabled without a null check.
	/// </summary>
	public void ActivateRagdoll()
	{
		if(GetComponentInChildren<Animator>().isActiveAndEnabled == true) {
			GetComponentInChildren<Animator>().enabled = false;
            NamePlayerText.enabled = false;
			foreach(Rigidbody bone in GetComponentsInChildren<Rigidbody> ()) {
				bone.isKinematic = false;
				bone.gameObject.GetComponent<Collider>().enabled = true;
			}
		}
	}

	/// <summary>
	/// Unknown names do nothing. "Idle" only records the state, and "Jump" fires a trigger without
	/// changing PlayerAnimation.
	/// </summary>
	public void PlayAnim(string anim) 
	{
		InitAvatar();
        if (anim == "Idle")
        {
            SetIdle();
        }
        else if (anim == "Zombie")
        {
            AvatarAnimator.SetTrigger("Zombie");
            PlayerAnimation = "Zombie";
        }
        else if (anim == "Gob")
        {
            // "Gob" reuses the Zombie trigger but records "Gob" as the current animation.
            AvatarAnimator.SetTrigger("Zombie");
            PlayerAnimation = "Gob";
        }
        else if (anim == "Fire")
        {
            AvatarAnimator.SetTrigger("Fire");
            PlayerAnimation = "Fire";
        }
        else if (anim == "Jump")
        {
            AvatarAnimator.SetTrigger("Jump");
        }
    }

    public void SetIdle()
    {
        PlayerAnimation = "Idle";
    }
}
