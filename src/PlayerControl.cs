/*
 * Drives the local player. Awake sets health and respawn rules from the game mode, registers the
 * player with the Photon server and grants three seconds of immortality. Each frame, Update eases
 * the field of view toward the fovEffect zoom level, shows health changes and calls Death at zero
 * Life. It also broadcasts position, body rotation and camera pitch past set thresholds, and plays
 * footstep and jump sounds. Free-fly movement is toggled through the vp_FPController motor.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour
{
	public Camera WeapoonCamera;
	public GameObject ZoomingObject;
	public Vector3 ZoomPosition;
	public Vector3 OldZoomPosition;

	private FPSInputController MyControl;
	private CharacterController MyController;

	public float Accuracy = 60f;
	public float MinAccuracy = 5f;
	public float MaxAccuracy = 60f;

	public float FireRate = 0.2f;
	public float ReloadTempTime, Range = 150f, Damage = 32f, ReloadTime = 0.5f, Life = 100f;

	/// <summary>
	/// Last Life value seen by Update; comparing against it refreshes the health display once per
	/// change instead of every frame.
	/// </summary>
	public float tempLife;

	/// <summary>
	/// Zoom level read by Update: 0 or less is normal view, 1 a mild zoom, 2 a sniper zoom that
	/// moves ZoomingObject to ZoomPosition, and 3 or more the narrowest view.
	/// </summary>
	public int fovEffect = 0;

	public float PositionTreshold = 0.2f, RotationTreshold = 5f;
	public ushort Ammo = 10, TotalAmmo = 20, MaxAmmo = 60;
	private Vector3 PrevPosition;
	private Quaternion PrevRotation;
	private Quaternion PrevCameraRotation;
	public bool isGrounded = false, JumpStart = false, JumpEnd = false;
	public bool isInSmallPlace = false;
	
	private bool FirstStart = true;

	private UnityEngine.UI.Image LoadingImage;

	public static PlayerControl Instance { get; private set;}

	private vp_FPController MyMotor;
	public bool isImmortal = true;

	private Vector2 startPosition = Vector2.zero;
	private int NowFPS = 30;

	private float TempTime;

	void Awake ()
	{
		Instance = this;	

		if(Options.ShadowsOn)
		{
			Camera.main.renderingPath = RenderingPath.Forward;
		}

		// Infection zombies get 800 health on the master client and 400 elsewhere, and neither
		// respawns; Zombie and Invasion zombies get 200 and may respawn.
		if(GameInfo.GameMode == "Infection")
		{
			if(GameInfo.Zombie && PhotonNetwork.isMasterClient)
			{
				Life = 800f;
				SpawnDirector.Instance.DontRespawnPlayer = true;
			}

			if(GameInfo.Zombie && !PhotonNetwork.isMasterClient)
			{
				Life = 400f;
				SpawnDirector.Instance.DontRespawnPlayer = true;
			}
		}
		else if(GameInfo.GameMode == "Zombie" || GameInfo.GameMode == "Invasion" )
		{
			if(GameInfo.Zombie)
			{
				Life = 200f;
			}

			SpawnDirector.Instance.DontRespawnPlayer = false;
		}
		else if(GameInfo.GameMode == "Classic")
		{
			SpawnDirector.Instance.DontRespawnPlayer = true;
			GameInfo.Zombie = false;
			GameInfo.WasZombie = false;
		}
		else
		{
			// Other modes clear the zombie flags but leave the respawn setting untouched.
			GameInfo.Zombie = false;
			GameInfo.WasZombie = false;
		}

		// Synced after the game mode has adjusted Life, so the first Update sees no change and
		// shows no damage flash.
		tempLife = Life;

		TempTime = Time.time;

		MyControl = gameObject.GetComponent<FPSInputController>();
		MyController = GetComponent<CharacterController>();

		MyMotor = GetComponent<vp_FPController>();
	
		FirstStart = true;

		Invoke("RemoveFreeFly", 0.5f);

		ReloadTempTime = Time.time;

		// Announces this player to the others with its name, PlayerID, experience, spawn pose,
		// zombie flag, master status and skin.
		PhotonServer.Instance.CreatePlayer(GameInfo.PlayerName, GameInfo.PlayerID, "Idle", GameInfo.Experience, transform.position, transform.rotation, GameInfo.Zombie, PhotonNetwork.isMasterClient, (int)GameInfo.MySkin);

		FirstStart = false;

		Invoke("RemoveFreeFly", 0.5f);

		GameUI.Instance.HealthText.text = Life.ToString("000");

		GameInfo.TryConnectionsToRoom = 1;

		GetComponent<vp_FPInputMobile>().MouseLookSensitivity.x = Options.MouseSensevity;
		GetComponent<vp_FPInputMobile>().MouseLookSensitivity.y = Options.MouseSensevity;

		// SwitchImmortalOff clears this flag three seconds after spawning.
		isImmortal = true;
		Invoke("SwitchImmortalOff", 3f);
	}

	void Update ()
	{
		if(fovEffect <= 0) //Disable all effects
		{
			// Lerp with 4 * deltaTime closes a share of the remaining gap each frame, about 6.7%
			// at 60 fps, so the view eases in rather than snapping.
			Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 70f, 4f * Time.deltaTime);
			WeapoonCamera.fieldOfView = Mathf.Lerp(WeapoonCamera.fieldOfView, 50f, 4f * Time.deltaTime);
			
			if(ZoomingObject)
			{
			ZoomingObject.transform.localPosition = Vector3.Lerp(ZoomingObject.transform.localPosition, OldZoomPosition, 4f * Time.deltaTime);
			}
		}
		else if(fovEffect > 0 && fovEffect <= 1)
		{
			Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 61f, 4f * Time.deltaTime);
		}
		else if(fovEffect >= 2 && fovEffect < 3) //Sniper effect
		{
			Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 40f, 4f * Time.deltaTime);
			WeapoonCamera.fieldOfView = Mathf.Lerp(WeapoonCamera.fieldOfView, 45f, 4f * Time.deltaTime);
			
			if(ZoomingObject)
			{
			ZoomingObject.transform.localPosition = Vector3.Lerp(ZoomingObject.transform.localPosition, ZoomPosition, 4f * Time.deltaTime);
			}
		}
		else if(fovEffect >= 3)
		{
			Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 10f, 4f * Time.deltaTime);
			WeapoonCamera.fieldOfView = Mathf.Lerp(WeapoonCamera.fieldOfView, 45f, 4f * Time.deltaTime);
		}

		if(Life > tempLife)
		{
			GameUI.Instance.HealthText.text = Life.ToString("000");
			tempLife = Life;
		}
		// tempLife takes the new value at once, so the flash and Death run once per drop and not
		// on every frame that Life stays at zero or below.
		if(Life < tempLife)
		{
			tempLife = Life;
			GameUI.Instance.HealthText.text = Life.ToString("000");
			
			GameUI.Instance.RedPanelShowFlash();
			
			if(Life <= 0f)
			{
				Death();
			}
		}

		// A position is sent only after the player moves PositionTreshold units (0.2 by default)
		// from the last sent point, which limits network traffic.
		if(Vector3.Distance(transform.position, PrevPosition) >= PositionTreshold)
		{
			PrevPosition = transform.position;
			PhotonServer.Instance.SendCoordinatesToAllEnemies(transform.position, GameInfo.PlayerName, GameInfo.PlayerID, PlayerAnimation.Instance.Animation, GameInfo.Experience, GameInfo.Zombie, PhotonNetwork.isMasterClient, (int)GameInfo.MySkin);
		}

		if(Quaternion.Angle(transform.rotation, PrevRotation) >= RotationTreshold)
		{
			PrevRotation = transform.rotation;
			PhotonServer.Instance.SendRotationToAllEnemies(transform.rotation, GameInfo.PlayerName, GameInfo.PlayerID, PlayerAnimation.Instance.Animation);
		}

		if(Quaternion.Angle(Camera.main.transform.rotation, PrevCameraRotation) >= RotationTreshold)
		{
			PrevCameraRotation = Camera.main.transform.rotation;
			// Sends the negated local X angle of the camera, which is its pitch.
			PhotonServer.Instance.SendRotationCameraToAllEnemies(-Camera.main.transform.localEulerAngles.x, GameInfo.PlayerName, GameInfo.PlayerID, PlayerAnimation.Instance.Animation);
		}

		// A squared speed of 5 is about 2.24 units per second; a new random footstep clip starts
		// only after the previous one has finished.
		if(MyController.velocity.sqrMagnitude >= 5f && isGrounded)
		{
			if(PlayerAudio.Instance.FootstepsAS.isPlaying == false)
			{
				if(PlayerAnimation.Instance)
				{
					PlayerAnimation.Instance.Walk(MyController.velocity.sqrMagnitude);
				}

				PlayerAudio.Instance.FootstepsAS.clip = PlayerAudio.Instance.Footsteps[ Random.Range(0, PlayerAudio.Instance.Footsteps.Length) ];
				PlayerAudio.Instance.FootstepsAS.Play();
			}
		}
		else
		{
			if(PlayerAnimation.Instance)
			{
				if(MyController.velocity.sqrMagnitude < 4.99f)
				{
					PlayerAnimation.Instance.Walk(0f);

					PlayerAudio.Instance.FootstepsAS.Stop();
				}
			}
		}

		// The player is grounded when a 0.5-unit downward ray hits the Chunk layer; the JumpStart
		// and JumpEnd flags make each take-off and landing sound play once per transition.
		if(Physics.Raycast(transform.position, -Vector3.up , 0.5f , 1 <<LayerMask.NameToLayer("Chunk")))
		{	
			isGrounded = true;
			JumpStart = false;
			
			if(JumpEnd == false)
			{
				JumpEnd = true;
				this.GetComponent<AudioSource>().clip = PlayerAudio.Instance.JumpEnd;				
				this.GetComponent<AudioSource>().Play();
			}
		}
		else
		{
			isGrounded = false;
			JumpEnd = false;
			
			if(JumpStart == false)
			{
					JumpStart = true;
					this.GetComponent<AudioSource>().clip = PlayerAudio.Instance.JumpStart;
					this.GetComponent<AudioSource>().Play();
			}
			
		}

		// At y -100 or lower, 1000 damage marked "Suicided" is sent to the player's own ID,
		// repeated each frame while Life stays above zero.
		if(transform.position.y <= -100f && Life > 0f)
		{
			PhotonServer.Instance.SendDamageToEnemy(PhotonNetwork.player.ID.ToString(), GameInfo.PlayerName, 1000f, "Suicided", false);
		}

	}

	/// <summary>
	/// While the player's position is inside a non-empty voxel, this lifts the player 2 units and
	/// checks again every 0.1 seconds until the position is clear.
	/// </summary>
	public void PushOutPlayerOutVoxel()
	{
		VoxelInfo MyVoxel = Engine.PositionToVoxelInfo(transform.position);
		if(MyVoxel.GetVoxel() > 0)
		{
			Invoke("PushOutPlayerOutVoxel", 0.1f);

			CharacterController PlayerController = GetComponent<CharacterController>();
			if(PlayerController != null)
			{
				PlayerController.transform.position = PlayerController.transform.position + new Vector3(0f, 2f, 0f);
			}
		}
	}

	public void SwitchImmortalOff()
	{
		isImmortal = false;
	}

	/// <summary>
	/// Restores normal movement with gravity scaled to 0.2, refreshes fly mode in Builder, sends
	/// Reset to this object's components and moves the object to the Player layer.
	/// </summary>
	public void RemoveFreeFly()
	{
		MyMotor = GetComponent<vp_FPController>();
		MyMotor.MotorFreeFly = false;
			MyMotor.PhysicsGravityModifier = 0.2f;

		if(GameInfo.GameMode == "Builder")
		{
			Shop.Instance.RefreshFlyMode();
		}

		SendMessage("Reset");

		gameObject.layer = LayerMask.NameToLayer("Player");
	}

	public void SetFreeFly()
	{
		MyMotor = GetComponent<vp_FPController>();
		MyMotor.MotorFreeFly = true;
		MyMotor.PhysicsGravityModifier = 0f;
	}

	public bool CheckFreeFly()
	{
		return GetComponent<vp_FPController>().MotorFreeFly;
	}

	public void ChangeTeam(string Team)
	{
		GameInfo.PlayerID = Team;
	}

	/// <summary>
	/// Resets the grenade price, clears the sniper cross, shows the death panels, trims the
	/// inventory outside Builder, counts the death when PShop exists and then sends Die.
	/// </summary>
	public void Death()
	{
		LobbyInventory.GrenadeShop.Price = 10;
		ZoomButton.Instance.ClearSniperCross();
		GameUI.Instance.DeathPanelGO.SetActive(true);
		GameUI.Instance.RedPanelGO.SetActive(true);
		GameUI.Instance.HideNotNeddOnKill();
		PlayerAnimation.Instance.DisableSelectedWeapoon();

		if(GameInfo.GameMode != "Builder")
		{
			NewInventory.Instance.RemoveNotNeedInvItems();
		}

		if(PShop.Instance)
		{
		PShop.Instance.AddToUserData(DataType.DeathTotal, 1);
		}

		SendMessage("Die");
	}
}
