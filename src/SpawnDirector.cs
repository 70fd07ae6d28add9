/*
 * Runs the local player's spawn and death cycle and mirrors remote players in a multiplayer Unity
 * scene. On Awake it enables only the current map's spawn root and creates a spectator camera,
 * with audio muted until a spawn. SpawnPlayer picks a tagged spawn point by mode and team and
 * lifts it above solid voxels. It then swaps the spectator camera for the local player prefab and
 * refreshes UI and network state. After a death, Update runs a once-per-second countdown that
 * shows the killer's view and then calls Reborn, which spawns at once on the master client or asks
 * the master otherwise. Remote avatars live in EnemyGO, and network events find them there by name
 * to move, animate, damage, kill or remove them.
 */
using UnityEngine;
using System.Collections.Generic;
public class SpawnDirector : MonoBehaviour {

	/// <summary>
	/// The spawn on round start for all maps.
	/// </summary>
	public GameObject SpawnDusty, SpawnOman, SpawnSubZero, SpawnZero, 
	Spawn2Towers, SpawnGarden, Spawn2Castles, SpawnBunker,SpawnLand,SpawnAssault;

	/// <summary>
	/// Zombie-map spawn roots; like the roots above, DeactivateAllSpawns calls SetActive on each,
	/// so all 13 spawn fields must be assigned.
	/// </summary>
	public GameObject SpawnZombieBridge, SpawnTheBridge, SpawnCemetery;
	/// <summary>
	/// The local player prefab. With all code inside
	/// </summary>
	public GameObject LocalPlayerPrefab;
	/// <summary>
	/// The remote player prefab.Animations and Inside code only for all other players
	/// </summary>
	public GameObject RemotePlayerPrefab;
	/// <summary>
	/// The empty camera GO prefab. need to see death and plashing canvas and empty camera look
	/// </summary>
	public GameObject EmptyCameraGOPrefab;
	/// <summary>
	/// The empty camera GO.
	/// </summary>
	public GameObject EmptyCameraGO, CameraSpawn1,CameraSpawn2;
	/// <summary>
	/// The enemy GO list.
	/// </summary>
	public List<GameObject> EnemyGO = new List<GameObject>();

	/// <summary>
	/// The spawn master flag.
	/// </summary>
	public int CheckSpawnsMaster;

	/// <summary>
	/// The respawn countdown.
	/// </summary>
	public float DeathTimer=8;
	/// <summary>
	/// DeathXPLevKiller is the killer's XP, turned into a level and rank by GetRankAndGrade on the
	/// killer panel; DeathDamageToPlayer is printed as the damage line.
	/// </summary>
	public int DeathXPLevKiller,DeathDamageToPlayer;
	/// <summary>
	/// Chooses the headshot wording over the plain kill wording on the killer panel.
	/// </summary>
	public bool KillerHeadshoot;
	/// <summary>
	/// An empty DeathNameKiller means no known killer: the death camera targets the main camera and
	/// the panel shows "suicided".
	/// </summary>
	public string DeathType=string.Empty,DeathNameKiller=string.Empty;
	/// <summary>
	/// Set by Update when a zombie mode has no terror respawns left; ClearDeathCanvas does not
	/// reset it, so once set the countdown stays replaced by the wait-for-round text.
	/// </summary>
	public bool DontRespawnPlayer;
	/// <summary>
	/// Time of the last countdown tick; Update ticks only when more than one second has passed
	/// since it.
	/// </summary>
	public float TempDeathTimer;
	/// <summary>
	/// Toggle used by SelectAndRandomSpawnEmptyCamera to alternate between the two camera spawns.
	/// </summary>
	public bool RedComand=true;

	/// <summary>
	/// The spawn points.
	/// </summary>
	public GameObject[] SpawnPoints;
	/// <summary>
	/// Singleton reference assigned in Awake; if several instances wake, the last one wins.
	/// </summary>
	public static SpawnDirector Instance{get;private set;}

	/// <summary>
	/// Sets Instance before anything else so calls made during setup can already reach this object.
	/// </summary>
	void Awake()
	{
		
		Instance=this;
		// Runs before the camera is created, so only the current map's spawn root is active from
		// the start.
		SelectOnlyNeedSpawns ();
		EmptyCameraGO=Instantiate(EmptyCameraGOPrefab);
		if(Options.ShadowsOn)
		{
			// The same shadow-dependent switch to forward rendering repeats wherever the spectator
			// camera is created; keep the copies in step.
			EmptyCameraGO.GetComponentInChildren<Camera>().renderingPath=RenderingPath.Forward;
		}
		// Mutes all audio while spectating; SpawnPlayer restores volume 1 only when
		// Options.SoundOn is set.
		AudioListener.volume=0;
		if(GameInfo.GameMode=="Infection" || GameInfo.GameMode=="Zombie")
		{
			// Zombie modes give the sky object the moon texture.
			Sun.material.mainTexture=Moon;
		}
	}
	void Update()
	{
		// Countdown tick: runs only while the death panel is shown and at most once per second of
		// game time.
		if (GameUI.Instance.DeathPanelGO.activeSelf && TempDeathTimer+1f<Time.time) 
		{
			// DeathTimer starts at 8 after ClearDeathCanvas and drops by 1 per tick, so the exact
			// float compare with 6 holds: 8 shows 7, then 7 shows 6, then the tick at 6 switches
			// to the killer's view and still counts on to 5.
			if(DeathTimer==6f)
			{
				if(DeathNameKiller!=string.Empty)
				{
					Instance.InstantiateDeathCameraDeleteReal();
				}
			}
			else
				if(DeathTimer<=0f)
						{
							DeathTimer=0f;
							Instance.Reborn();
							return;
						}

			// Stamps the tick time before the decrement so the next tick comes one second later.
			TempDeathTimer=Time.time;

			if(TeamRespawn.Instance.RespawnTerror<=0 && GameInfo.Zombie)
			{
				DontRespawnPlayer=true;
			}

			if((GameInfo.GameMode!="Classic" || GameInfo.GameMode!="Infection" || GameInfo.GameMode!="Invasion") && !DontRespawnPlayer)
			{
				// Each tick lowers the timer, and the same text goes to both timer labels, in
				// Russian, Ukrainian or English by GameInfo.Lang.
				DeathTimer--;

				if(GameInfo.Lang=="RU")
				{
					GameUI.Instance.DeadTimer.text=MenuLang.RespawnRU+DeathTimer.ToString()+"...";
					GameUI.Instance.DeadTimer2.text=MenuLang.RespawnRU+DeathTimer.ToString()+"...";
				}
				else if(GameInfo.Lang=="UA")
				{
					GameUI.Instance.DeadTimer.text=MenuLang.RespawnUA+DeathTimer.ToString()+"...";
					GameUI.Instance.DeadTimer2.text=MenuLang.RespawnUA+DeathTimer.ToString()+"...";
				}
				else
				{
					GameUI.Instance.DeadTimer.text="RESPAWN IN "+DeathTimer.ToString()+"...";
					GameUI.Instance.DeadTimer2.text="RESPAWN IN "+DeathTimer.ToString()+"...";
				}
            }
            else if (PlayerControl.Instance && DontRespawnPlayer)
			{
				Instance.InstantiateDeathCameraDeleteReal();
				if(GameInfo.Lang=="RU")
				{
					GameUI.Instance.DeadTimer.text=MenuLang.WaitEndRoundRU;
					GameUI.Instance.DeadTimer2.text=MenuLang.WaitEndRoundRU;
				}
				else if(GameInfo.Lang=="UA")
				{
					GameUI.Instance.DeadTimer.text=MenuLang.WaitEndRoundUA;
					GameUI.Instance.DeadTimer2.text=MenuLang.WaitEndRoundUA;
				}
				else
				{
					GameUI.Instance.DeadTimer.text="WAIT FOR END ROUND";
					GameUI.Instance.DeadTimer2.text="WAIT FOR END ROUND";
				}
			}
		}
	}

    /// <summary>
    /// Alternates on each call instead of choosing at random: the first call uses CameraSpawn1, the
    /// next uses CameraSpawn2, and so on. It first clears any look target so the camera stays put.
    /// </summary>
    public void SelectAndRandomSpawnEmptyCamera()
	{
		// Does nothing unless the spectator camera and both camera spawns exist.
		if(EmptyCameraGO && CameraSpawn1 && CameraSpawn2)
		{
			if(EmptyCameraGO.GetComponent<EmptyCameraLook>().player)
			{
				EmptyCameraGO.GetComponent<EmptyCameraLook>().player=null;
			}

			EmptyCameraGO.GetComponent<EmptyCameraLook>().LookTo=false;

			if(RedComand)
			{
				EmptyCameraGO.transform.position=CameraSpawn1.transform.position;
				EmptyCameraGO.transform.rotation=CameraSpawn1.transform.rotation;
				RedComand=false;

			}
			else
			{
				EmptyCameraGO.transform.position=CameraSpawn2.transform.position;
				EmptyCameraGO.transform.rotation=CameraSpawn2.transform.rotation;
				RedComand=true;
			}
		}
	}
	/// <summary>
	/// Each branch deactivates every spawn root and then enables one; an unknown map name falls
	/// back to the Zero root.
	/// </summary>
	public void SelectOnlyNeedSpawns()
	{
		if(GameInfo.GameMap=="Dusty")
		{
			DeactivateAllSpawns();
			SpawnDusty.SetActive(true);
		}
		else if(GameInfo.GameMap=="Oman")
		{
			DeactivateAllSpawns();
			SpawnOman.SetActive(true);
		}
		else if(GameInfo.GameMap=="Subzero")
		{
			DeactivateAllSpawns();
			SpawnSubZero.SetActive(true);
		}
		else if(GameInfo.GameMap=="2Towers")
		{
			DeactivateAllSpawns();
			Spawn2Towers.SetActive(true);
		}
		else if(GameInfo.GameMap=="2Castles")
		{
			DeactivateAllSpawns();
			Spawn2Castles.SetActive(true);
		}
		else if(GameInfo.GameMap=="Zero")
		{
			DeactivateAllSpawns();
			SpawnZero.SetActive(true);
		}
		else if(GameInfo.GameMap=="Garden")
		{
			DeactivateAllSpawns();
			SpawnGarden.SetActive(true);
		}
		else if(GameInfo.GameMap=="Bunker")
		{
			DeactivateAllSpawns();
			SpawnBunker.SetActive(true);
		}
		else if(GameInfo.GameMap=="ZombieBridge")
		{
			DeactivateAllSpawns();
			SpawnZombieBridge.SetActive(true);
		}
		else if(GameInfo.GameMap=="TheBridge")
		{
			DeactivateAllSpawns();
			SpawnTheBridge.SetActive(true);
		}
		else if(GameInfo.GameMap=="Cemetery")
		{
			DeactivateAllSpawns();
			SpawnCemetery.SetActive(true);
		}
		else if(GameInfo.GameMap=="Assault")
		{
			DeactivateAllSpawns();
			SpawnAssault.SetActive(true);
		}
		else if(GameInfo.GameMap=="Land")
		{
			DeactivateAllSpawns();
			SpawnLand.SetActive(true);
		}
		else
		{
			DeactivateAllSpawns();
			SpawnZero.SetActive(true);
		}
			
	}

	/// <summary>
	/// Turns off each of the 13 spawn roots; an unassigned field here makes SelectOnlyNeedSpawns
	/// fail for every map.
	/// </summary>
	public void DeactivateAllSpawns()
	{
		SpawnOman.SetActive(false);
		SpawnSubZero.SetActive(false);
		SpawnDusty.SetActive(false);
		SpawnZero.SetActive(false);
		Spawn2Towers.SetActive(false);
		SpawnGarden.SetActive(false);
		Spawn2Castles.SetActive(false);
		SpawnBunker.SetActive(false);
		SpawnAssault.SetActive(false);
		SpawnZombieBridge.SetActive(false);
		SpawnTheBridge.SetActive(false);
		SpawnCemetery.SetActive(false);
		SpawnLand.SetActive(false);
	}

	/// <summary>
	/// Moon is the texture given to the Sun renderer in zombie modes; see Awake.
	/// </summary>
	public Texture Moon;
	public MeshRenderer Sun;
	/// <summary>
	/// Instantiate camera and delete a Player prefab with out checking 
	/// </summary>
	public void InstantiateOnlyCameraDeleteReal()
	{
		if(EmptyCameraGO)
		{
			// DestroyImmediate takes the old camera away in this frame, before its replacement is
			// created just below.
			DestroyImmediate(EmptyCameraGO);
		}
		EmptyCameraGO=Instantiate(EmptyCameraGOPrefab);
		if(Options.ShadowsOn)
		{
			EmptyCameraGO.GetComponentInChildren<Camera>().renderingPath=RenderingPath.Forward;
		}
		AudioListener.volume=0;
		// Removes the local player object and its UI, leaving only the spectator camera.
		if(PlayerControl.Instance)
		{
			Destroy(PlayerControl.Instance.gameObject);
		}
		if(UIInit.Instance)
		{
			Destroy(UIInit.Instance.NewUI.gameObject);
		}
		if(GameInfo.GameMode=="Infection")
		{
			Camera.main.backgroundColor=new Color(0.21f,0.33f,0.52f);
		}
	}

	/// <summary>
	/// Instantiate camera by killer name
	/// </summary>
	public void InstantiateDeathCameraDeleteReal()
	{
		// Looks the killer up by the name shown on each avatar's label, not by the object name
		// that most other lookups use.
		if(DeathNameKiller!=string.Empty)
		{
			foreach(GameObject Player in EnemyGO)
			{
				if(Player.GetComponent<AvatarAnim>().NamePlayerText.text==DeathNameKiller)
				{
					InstantiateOnlyCameraItself(Player);
					return;
				}
			}
		}

		// Used when there is no killer or no avatar's label matches: the camera then follows the
		// main camera object.
		InstantiateOnlyCameraItself(Camera.main.gameObject);//Master camera 
	}

	/// <summary>
	/// Instantiate camera by Some GO target.For master - uses master camera,for someone uses his camera
	/// </summary>
	public void InstantiateOnlyCameraItself(GameObject Object)
	{
		// Places the new camera at the target's position and rotation and tells EmptyCameraLook to
		// track it; EmptyCameraGO now refers to this new instance.
		EmptyCameraGO=Instantiate(EmptyCameraGOPrefab,Object.transform.position,Object.transform.rotation);
		EmptyCameraGO.GetComponent<EmptyCameraLook>().player=Object.transform;
		EmptyCameraGO.GetComponent<EmptyCameraLook>().LookTo=true;

		if(Options.ShadowsOn)
		{
			EmptyCameraGO.GetComponentInChildren<Camera>().renderingPath=RenderingPath.Forward;
		}
	

		if(DeathNameKiller!=string.Empty)
		{
			string Rank=string.Empty;Sprite RankImage=null;int XPCommon,Level;
			// Turns the killer's XP into a level and rank; the panel reads as the name, then "(LVL
			// n) ", then the rank.
			GameInfo.Instance.GetRankAndGrade(DeathXPLevKiller, out Rank,out RankImage,out Level,out XPCommon);
			GameUI.Instance.KillerNameText.text=DeathNameKiller+"(LVL "+Level+") "+Rank;

			GameUI.Instance.KillerWeapoonImage.gameObject.SetActive(true);

			string Weap;
			// GetWeapoonImage maps DeathType to a sprite and returns the weapon's display name in
			// Weap, which is appended to the kill sentence.
			GameUI.Instance.KillerWeapoonImage.sprite=GameInfo.Instance.GetWeapoonImage(DeathType,out Weap);
			if(KillerHeadshoot)
			{
				if(GameInfo.Lang=="RU")
				{
					GameUI.Instance.KilledGunText.text=MenuLang.HeadshotedGunRU+Weap;
				}
				else if(GameInfo.Lang=="UA")
				{
					GameUI.Instance.KilledGunText.text=MenuLang.HeadshotedGunUA+Weap;
				}
				else
				{
					GameUI.Instance.KilledGunText.text="Headshoted you with their "+Weap;
				}
			}
			else 
			{
				if(GameInfo.Lang=="RU")
				{
					GameUI.Instance.KilledGunText.text=MenuLang.KilledGunRU+Weap;
				}
				else if(GameInfo.Lang=="UA")
				{
					GameUI.Instance.KilledGunText.text=MenuLang.KilledGunUA+Weap;
				}
				else
				{
					GameUI.Instance.KilledGunText.text="killed you with their "+Weap;
				}
			}

			if(GameInfo.Lang=="RU")
			{
				GameUI.Instance.KilledDamageText.text=MenuLang.DamageRu+DeathDamageToPlayer;
			}
			else if(GameInfo.Lang=="UA")
			{
				GameUI.Instance.KilledDamageText.text=MenuLang.DamageUA+DeathDamageToPlayer;
			}
			else
			{
				GameUI.Instance.KilledDamageText.text="Damage: "+DeathDamageToPlayer;
			}

		}
		else
		{
			// With no killer the weapon image is hidden, and the texts are English whatever the
			// language.
			GameUI.Instance.KillerNameText.text=string.Empty;
			GameUI.Instance.KilledGunText.text="suicided";
			GameUI.Instance.KilledDamageText.text="Damage: "+DeathDamageToPlayer;
			GameUI.Instance.KillerWeapoonImage.gameObject.SetActive(false);

		}
			
		// Removes the local player and its UI after the panel is filled.
		if(PlayerControl.Instance)
		{
			Destroy(PlayerControl.Instance.gameObject);
		}

		if(UIInit.Instance)
		{
			Destroy(UIInit.Instance.NewUI.gameObject);
		}

		if(GameInfo.GameMode=="Infection")
		{
			Camera.main.backgroundColor=new Color(0.21f,0.33f,0.52f);
		}


	}

	/// <summary>
	/// Instantiate the local player prefab.
	/// </summary>
	public void InstantiateLocalPlayerPrefab(Vector3 StartPosition,Quaternion StartRotation)
	{
		// Creates the controllable player; UIInit.Instance must exist, because its UI is wired to
		// the new player's event handler right away.
		GameObject _Player=Instantiate(LocalPlayerPrefab,StartPosition,StartRotation);

		UIInit.Instance.AddUISimply(_Player.GetComponent<vp_FPPlayerEventHandler>());
	

		// Unlocks the cursor after the player is created.
		vp_Utility.LockCursor=false;

		if(GameInfo.GameMode=="Infection")
		{
			Camera.main.backgroundColor=new Color(0.21f,0.33f,0.52f);
		}
	}

	/// <summary>
	/// Instantiates new remote player ID and make a prefab
	/// </summary>
	public void InstantiateRemotePlayerPrefab(string player,string PlayerName,string PlayerID,string PlayerAnim,int Level,Vector3 position, Quaternion direction,bool Zombie,bool ZombiePapa,PlayerSkin Skin)
	{
		// Remote avatars are keyed by GameObject.name, which is the network player key. A known
		// key only gets its position and zombie flags updated, so a second create message never
		// makes a duplicate.
		for(int i=0; i<EnemyGO.Count; i++)
		{
			if(EnemyGO[i].name==player)
			{
				EnemyGO[i].GetComponent<AvatarAnim>().transform.position=position;
				EnemyGO[i].GetComponent<AvatarAnim>().Zombie=Zombie;
				EnemyGO[i].GetComponent<AvatarAnim>().ZombiePapa=ZombiePapa;
				return;
			}
		}

		// The new avatar is always the last list entry, which the lines below reach with Count-1.
		EnemyGO.Add(Instantiate(RemotePlayerPrefab,position,direction));
		EnemyGO[EnemyGO.Count-1].name=player;
		EnemyGO[EnemyGO.Count-1].GetComponent<AvatarAnim>().ID=PlayerID;
		EnemyGO[EnemyGO.Count-1].tag="Enemy";
		EnemyGO[EnemyGO.Count-1].GetComponent<AvatarAnim>().PlayerID=player;
		// Must follow the naming on the line above, because ChangeAvatarIDInGame finds the avatar
		// by its object name to set its skin material.
		ChangeAvatarIDInGame(player,PlayerID,Skin);

		EnemyGO[EnemyGO.Count-1].GetComponent<AvatarAnim>().NamePlayerText.text=PlayerName;
		EnemyGO[EnemyGO.Count-1].GetComponent<AvatarAnim>().PlayAnim(PlayerAnim);
		EnemyGO[EnemyGO.Count-1].GetComponent<AvatarAnim>().PlayerAnimation=PlayerAnim;
		EnemyGO[EnemyGO.Count-1].GetComponent<AvatarAnim>().XP=Level;
		EnemyGO[EnemyGO.Count-1].GetComponent<AvatarAnim>().Zombie=Zombie;
		EnemyGO[EnemyGO.Count-1].GetComponent<AvatarAnim>().ZombiePapa=ZombiePapa;
		// Runs after both zombie flags are set, so CheckZombie sees the values from this message.
		EnemyGO[EnemyGO.Count-1].GetComponent<AvatarAnim>().CheckZombie();
		EnemyGO[EnemyGO.Count-1].GetComponent<AvatarAnim>().RotationChest=0;
		// When a local player exists, creating a remote avatar leads to a
		// PhotonServer.CreatePlayer call with the local player's own name, ID, animation, XP,
		// pose, zombie flag, master flag and skin.
		if(PlayerControl.Instance)
		{
			PhotonServer.Instance.CreatePlayer(GameInfo.PlayerName,GameInfo.PlayerID,PlayerAnimation.Instance.Animation,GameInfo.Experience,PlayerControl.Instance.gameObject.transform.position,PlayerControl.Instance.gameObject.transform.rotation,GameInfo.Zombie,PhotonNetwork.isMasterClient,(int)GameInfo.MySkin);
		}
	}

	/// <summary>
	/// Changes avatar ID in game.
	/// </summary>
	public void ChangeAvatarIDInGame(string name,string ID ,PlayerSkin Skin)
	{

		for(int i=0; i<EnemyGO.Count; i++)
		{
			if(EnemyGO[i].name==name)
			{
				EnemyGO[i].GetComponent<AvatarAnim>().ID=ID;
				// Outside DM the material depends on the avatar's ID and skin. In DM every remote
				// avatar gets the "Terror" material through .material, which gives that renderer
				// its own material copy.
				if(GameInfo.GameMode!="DM")
				{
					EnemyGO[i].GetComponent<AvatarAnim>().PlayerMesh.sharedMaterial=GameInfo.Instance.GetPlayerSkinMaterial(ID,Skin,false,false);
				}
				else if(GameInfo.GameMode=="DM")
				{
					EnemyGO[i].GetComponent<AvatarAnim>().PlayerMesh.material=GameInfo.Instance.GetPlayerSkinMaterial("Terror",Skin,false,false);
				}



				return;
			}
		}
	}

	/// <summary>
	/// Throws the grenade in all clients and master.
	/// </summary>
	public void ThrowGrenade(string player,Vector3 PositionOfGrenade,Quaternion RotationOfGrenade,Vector3 Impulse)
	{
		// Like the other event relays below, this passes the call to the avatar whose object name
		// matches and silently ignores unknown names.
		for(int i=0; i<EnemyGO.Count; i++)
		{
			if(EnemyGO[i].name==player)
			{
				EnemyGO[i].GetComponent<AvatarAnim>().ThrowGrenade(PositionOfGrenade,RotationOfGrenade,Impulse);
				return;
			}
		}
	}

	/// <summary>
	/// Launchs the RPG rocket.
	/// </summary>
	public void LaunchRocket(string player,Vector3 PositionOfGrenade,Quaternion RotationOfGrenade,Vector3 Impulse)
	{
		for(int i=0; i<EnemyGO.Count; i++)
		{
			if(EnemyGO[i].name==player)
			{
				EnemyGO[i].GetComponent<AvatarAnim>().LaunchRocket(PositionOfGrenade,RotationOfGrenade,Impulse);
				return;
			}
		}
	}

	/// <summary>
	/// Gob the specified player, PositionOfGrenade, RotationOfGrenade and Impulse.
	/// </summary>
	public void Gob(string player,Vector3 PositionOfGrenade,Quaternion RotationOfGrenade,Vector3 Impulse)
	{
		for(int i=0; i<EnemyGO.Count; i++)
		{
			if(EnemyGO[i].name==player)
			{
				EnemyGO[i].GetComponent<AvatarAnim>().Gob(PositionOfGrenade,RotationOfGrenade,Impulse);
				return;
			}
		}
	}
	/// <summary>
	/// Deletes the remote player prefab.
	/// </summary>
	public void DeleteRemotePlayerPrefab(string player)
	{
		for(int i=0; i<EnemyGO.Count; i++)
		{
			if(EnemyGO[i].name==player)
			{
				// Destroy only takes effect at frame end, so removing the entry right away keeps
				// later lookups in this frame from finding it; the return follows at once, so the
				// index shift after Remove does no harm.
				Destroy(EnemyGO[i]);
				EnemyGO.Remove(EnemyGO[i]);
				return;
			}
		}
	}

	/// <summary>
	/// Goes the dead player prefab.
	/// </summary>
	public void GoDeadPlayerPrefab(string player,float Damage)
	{
		for(int i=0; i<EnemyGO.Count; i++)
		{
			// Matches on the displayed player name, not the object name.
			if(EnemyGO[i].GetComponent<AvatarAnim>().NamePlayerText.text==player)
			{
				// Marks the avatar dead before the ragdoll starts, so GetDamageAvatar ignores
				// later hits on it.
				EnemyGO[i].GetComponent<AvatarAnim>().DeathState=true;
				EnemyGO[i].GetComponent<AvatarAnim>().ActivateRagdoll();
				// Push along the main camera's forward direction. Damage above 100 is used as is,
				// and damage up to 100 is multiplied by 10: 50 gives 500, while 150 gives 150.
				if(Damage>100)
				{
					EnemyGO[i].GetComponentInChildren<Rigidbody>().AddForce(Camera.main.transform.forward*Damage,ForceMode.Impulse);
				}
				else
					EnemyGO[i].GetComponentInChildren<Rigidbody>().AddForce(Camera.main.transform.forward*Damage*10f,ForceMode.Impulse);
				return;
			}
		}
	}

	/// <summary>
	/// Gets the damage avatar.
	/// </summary>
	public void GetDamageAvatar(string player,float Damage ,string Weapoon)
	{
		for(int i=0; i<EnemyGO.Count; i++)
		{
			// Dead avatars are skipped, so a hit after death neither lowers health nor plays the
			// hit reaction.
			if(EnemyGO[i].name==player && !EnemyGO[i].GetComponent<AvatarAnim>().DeathState)
			{
				// Unit applies the health loss, then AvatarAnim reacts to the weapon name.
				EnemyGO[i].GetComponent<Unit>().ReceiveDamage(Damage);
				EnemyGO[i].GetComponent<AvatarAnim>().GetDamage(Weapoon);
				return;
			}
		}
	}

	/// <summary>
	/// Moves the remote player prefab.
	/// </summary>
	public void MoveRemotePlayerPrefab(string player,string PlayerName,string PlayerID,string PlayerAnim,int Level,Vector3 position,bool Zombie,bool ZombiePapa,PlayerSkin Skin)
	{

		for(int i=0; i<EnemyGO.Count; i++)
		{
			if(EnemyGO[i].name==player)
			{
				// Sets the target position that AvatarAnim reads rather than the transform itself.
				EnemyGO[i].GetComponent<AvatarAnim>().PositionPlayer=position;
				return;
			}
		}
		// A move for an unknown player creates its avatar with identity rotation, so the first
		// message from a player is enough to make it appear.
		InstantiateRemotePlayerPrefab(player,PlayerName,PlayerID,PlayerAnim,Level,position,Quaternion.identity,Zombie,ZombiePapa,Skin);
	}

	/// <summary>
	/// Rotates the remote player prefab.
	/// </summary>
	public void RotateRemotePlayerPrefab(string player,string PlayerName,string PlayerID,string PlayerAnim,Quaternion rotation)
	{
		// Unlike moves, a rotation for an unknown player is ignored; the name, ID and animation
		// arguments are not used.
		for(int i=0; i<EnemyGO.Count; i++)
		{
			if(EnemyGO[i].name==player)
			{
				EnemyGO[i].transform.rotation=rotation;

				return;
			}
		}
	}


	/// <summary>
	/// Rotaion of chest camera only for remote players.
	/// </summary>
	public void RotateCameraPlayer(string player,string PlayerName,string PlayerID,string PlayerAnim,float rotation)
	{
		for(int i=0; i<EnemyGO.Count; i++)
		{
			if(EnemyGO[i].name==player)
			{
				// Stores the chest angle, which is applied to the avatar's RotationChest.
				EnemyGO[i].GetComponent<AvatarAnim>().RotationChest=rotation;

				return;
			}
		}
	}

	/// <summary>
	/// Animates the remote player prefab.
	/// </summary>
	public void AnimateRemotePlayerPrefab(string player,string Animation)
	{
		for(int i=0; i<EnemyGO.Count; i++)
		{
			if(EnemyGO[i].name==player)
			{
				EnemyGO[i].GetComponent<AvatarAnim>().PlayAnim(Animation);
				return;
			}
		}
	}
	/// <summary>
	/// Founds the enemy player by player name.
	/// </summary>
	/// <returns>The enemy player.</returns>
	/// <param name="namePlayer">Name player.</param>
	public GameObject FindEnemyPlayer(string namePlayer)
	{
		// Matches on the displayed name and returns null if no avatar carries it.
		for(int i=0; i<EnemyGO.Count; i++)
		{
			if(EnemyGO[i].GetComponent<AvatarAnim>().NamePlayerText.text==namePlayer)
			{
				return EnemyGO[i];
			}
		}
		return null;
	}
	/// <summary>
	/// Asks the Photon client to check the player spawn.
	/// </summary>
	public void CheckSpawnMaster()
	{
		PhotonClient.Instance.CheckSpawnPlayer();
	}


	/// <summary>
    /// Spawns the player.
    /// </summary>
	public void SpawnPlayer()
	{

		// Resets the death fields, including DeathTimer back to 8, before the new player exists.
		ClearDeathCanvas();

		// Removes any leftover UI and player first, so SpawnPlayer can be called while a player is
		// still alive.
		if(UIInit.Instance.NewUI)
		{
			Destroy(UIInit.Instance.NewUI.gameObject);
		}
		if(PlayerControl.Instance)
		{
			Destroy(PlayerControl.Instance.gameObject);
		}


		Advertiser.Instance.ADSinProgress=false;
		Advertiser.Instance.ADSShown=true;


		if(Options.SoundOn)
		{
			AudioListener.volume=1;
		}

		if(GameInfo.GameMode=="DM")//Deathmatch
		{
			if(PhotonNetwork.isMasterClient)
			{
				// In DM the master client is moved to the "Contra" ID, and every DM player picks
				// from the "Gray" points.
				GameInfo.PlayerID="Contra";
			}
			// At least one point with the tag must exist: with none, Random.Range(0,0) returns 0
			// and indexing the empty array throws.
			SpawnPoints=GameObject.FindGameObjectsWithTag("Gray");
			// Unity's integer Random.Range excludes its max, so the pick is any index in [0, Length-1].
			// The rotation always comes from this array, even on Land where the position does not.
			int RandSpawn=Random.Range(0,SpawnPoints.Length);


			Debug.Log("Game mode: "+GameInfo.GameMode+" Command:"+GameInfo.PlayerID+"Player spawn at "+RandSpawn);

			Vector3 PosSpawn;
			if(GameInfo.GameMap=="Land")
			{
				PosSpawn=GetLandSpawn();
			}
			else
			{
				PosSpawn=SpawnPoints[RandSpawn].transform.position;
			}



			// Climbs at most 11 times, one block a step. The loop stops at the first empty voxel
			// (value 0) or when the position is outside any chunk (null info).
			for(int i=0;i<=10;i++)
			{
				// Example: a point at height 5 with solid voxels at 5 and 6 and air at 7 ends at
				// height 7 after two steps.
				VoxelInfo Voxel=Engine.PositionToVoxelInfo(PosSpawn);
				if(Voxel==null)
				{
					break;
				}
				else
				{
					if(Voxel.GetVoxel()==0)
					{
						break;
					}
					else
					{
						PosSpawn+=Vector3.up;
						Debug.Log("Spawn up to "+i);
					}
				}
			}




			// The spectator camera is removed immediately, before the local player prefab is
			// instantiated.
			DestroyImmediate(EmptyCameraGO);

			InstantiateLocalPlayerPrefab(PosSpawn,SpawnPoints[RandSpawn].transform.rotation);
		}
		else if(GameInfo.PlayerID=="Terror")
		{
			// Assault in Invasion swaps the tags: terror players pick from the "Blue" points, not
			// "Red".
			if(GameInfo.GameMap=="Assault" && GameInfo.GameMode=="Invasion")
			{
				SpawnPoints=GameObject.FindGameObjectsWithTag("Blue");
			}
			else
				SpawnPoints=GameObject.FindGameObjectsWithTag("Red");
			
			// Same index rule as the deathmatch branch: any of the points.
			int RandSpawn=Random.Range(0,SpawnPoints.Length);


			Vector3 PosSpawn;
			if(GameInfo.GameMap=="Land")
			{
				PosSpawn=GetLandSpawn();
			}
			else
			{
				PosSpawn=SpawnPoints[RandSpawn].transform.position;
			}
			// Same climb as the deathmatch branch, but with up to 16 checks, so at most 16 blocks.
			for(int i=0;i<=15;i++)
			{
				VoxelInfo Voxel=Engine.PositionToVoxelInfo(PosSpawn);
				if(Voxel==null)
				{
					break;
				}
				else
				{
					if(Voxel.GetVoxel()==0)
					{
						break;
					}
					else
					{
						PosSpawn+=Vector3.up;
						Debug.Log("Spawn up to "+i);
					}
				}
			}


			DestroyImmediate(EmptyCameraGO);

			InstantiateLocalPlayerPrefab(PosSpawn,SpawnPoints[RandSpawn].transform.rotation);
			Debug.Log("Game mode: "+GameInfo.GameMode+" Command:"+GameInfo.PlayerID+"Player spawn at "+RandSpawn);


		}
		else
		{
			// Assault in Invasion swaps the tags here too, so this team picks from the "Red"
			// points.
			if(GameInfo.GameMap=="Assault" && GameInfo.GameMode=="Invasion")
			{
				SpawnPoints=GameObject.FindGameObjectsWithTag("Red");
			}
			else
				SpawnPoints=GameObject.FindGameObjectsWithTag("Blue");
			// Same index rule: any of the points.
			int RandSpawn=Random.Range(0,SpawnPoints.Length);

			Vector3 PosSpawn;
			if(GameInfo.GameMap=="Land")
			{
				PosSpawn=GetLandSpawn();
			}
			else
			{
				PosSpawn=SpawnPoints[RandSpawn].transform.position;
			}
			// Same climb as the deathmatch branch: up to 11 checks, one block per step.
			for(int i=0;i<=10;i++)
			{
				VoxelInfo Voxel=Engine.PositionToVoxelInfo(PosSpawn);
				if(Voxel==null)
				{
					break;
				}
				else
				{
					if(Voxel.GetVoxel()==0)
					{
						break;
					}
					else
					{
						PosSpawn+=Vector3.up;
					}
				}
			}
		

			DestroyImmediate(EmptyCameraGO);

			InstantiateLocalPlayerPrefab(PosSpawn,SpawnPoints[RandSpawn].transform.rotation);
			
			Debug.Log("Game mode: "+GameInfo.GameMode+" Command:"+GameInfo.PlayerID+"Player spawn at "+RandSpawn);


		}

		// Only non-master clients outside Builder and Survival show the time panel and ask for the
		// round time.
		if(!PhotonNetwork.isMasterClient && GameInfo.GameMode!="Builder" && GameInfo.GameMode!="Survival")
		{
			GameUI.Instance.TimePanelGO.SetActive(true);
			PhotonClient.Instance.AskTime();
			Debug.Log("Ask from SpawnDirector");
		}


		// The team panel follows the same rule, with DM also left out.
		if(!PhotonNetwork.isMasterClient && GameInfo.GameMode!="DM" && GameInfo.GameMode!="Builder" && GameInfo.GameMode!="Survival")
		{
			GameUI.Instance.TeamPanelGO.SetActive(true);
			TeamRespawn.Instance.RenewData();
		}
		PhotonClient.Instance.AddPlayerToLeedboard();

		NewInventory.Instance.CheckAllInvItems();
		if(ChooseComand.Instance)
		{
			ChooseComand.Instance.Hide();
		}


		GameUI.Instance.ShowNotNeddOnKill();
		GameUI.Instance.DeadTimer.transform.localScale=Vector3.one;

		if(TeamWin.Instance)
		{
			// A targetDisplay of 1 sends the team-win canvas to the second display, off the main
			// screen; ClearDeathCanvas puts GameUI back on display 0.
			TeamWin.Instance.TeamWinCanv.targetDisplay=1;
		}
		if(Shop.Instance)
		{
			Shop.Instance.RecalculatePricesAndAbility();
		}

		if(Achivments.Instance)
		{
			Achivments.Instance.ClearAchivments();
		}
		// Invoke calls by method name, so renaming CheckSpawnZombies breaks this two-second
		// delayed check without a compile error.
		Invoke("CheckSpawnZombies",2);
	}
	private Vector3 GetLandSpawn()
	{
		// Uses the middle chunk, index Count/2 (9 chunks give index 4), and the position of its
		// voxel (0,0,0); the list must not be empty. The climb loops in SpawnPlayer then raise
		// this point above solid voxels.
		return Engine.Instance.AllChunks[Engine.Instance.AllChunks.Count/2]. GetComponent<Chunk>().VoxelIndexToPosition(0,0,0);
	}
	public void CheckSpawnZombies()
	{
		// In Invasion with no terror players, the zombie countdown starts; in every other case the
		// countdown label is hidden.
		if(GameInfo.GameMode=="Invasion" && PhotonServer.Instance.GetNumTerror()==0)
		{
			GameUI.Instance.StartZombieCountDown();
		}
		else
		{
			GameUI.Instance.ZombieSpawnCountDown.gameObject.SetActive(false);
		}
	}

    /// <summary>
    /// Hides the death UI and clears the old player on the server. A master client then spawns
    /// directly, while any other client asks the master to allow the respawn.
    /// </summary>
    public void Reborn()
	{
        GameUI.Instance.DeathPanelGO.SetActive(false);
		GameUI.Instance.RedPanelGO.SetActive(false);

		PhotonServer.Instance.DeletePlayerForRespawn();



		if(!PhotonNetwork.isMasterClient)
		{
			PhotonClient.Instance.AskRebornPlayer(GameInfo.PlayerID);
		}
		else
		{
			SpawnPlayer();
		}


	}

	/// <summary>
	/// Puts the death state back to its field defaults, including DeathTimer 8 that the Update
	/// countdown needs; the spectator camera, if present, stops tracking a target.
	/// </summary>
	public void ClearDeathCanvas()
	{
		GameUI.Instance.gameObject.GetComponent<Canvas>().targetDisplay=0;
		GameUI.Instance.KillerPanel.transform.localScale = Vector3.zero;
		if(EmptyCameraGO)
		{
			EmptyCameraGO.GetComponent<EmptyCameraLook>().player=null;
		}
		if(EmptyCameraGO)
		{
			EmptyCameraGO.GetComponent<EmptyCameraLook>().LookTo=false;
		}
		GameUI.Instance.DeathPanelGO.SetActive(false);
		KillerHeadshoot=false;
		DeathNameKiller=string.Empty;
		DeathDamageToPlayer=0;
		DeathType=string.Empty;
		DeathXPLevKiller=0;
		DeathTimer=8;
	}
	/// <summary>
	/// Hide and show find the avatar by object name; unknown names are ignored.
	/// </summary>
	public void HideRemotePlayer(string Player)
	{
		for(int i=0; i<EnemyGO.Count; i++)
		{
			if(EnemyGO[i].name==Player)
			{
				HidePlayer(EnemyGO[i]);
				return;
			}
		}
	}
	public void ShowRemotePlayer(string Player)
	{
		for(int i=0; i<EnemyGO.Count; i++)
		{
			if(EnemyGO[i].name==Player)
			{
				ShowPlayer(EnemyGO[i]);
				return;
			}
		}
	}
	/// <summary>
	/// Only SkinnedMeshRenderers are toggled; other renderer types under the avatar keep their
	/// state.
	/// </summary>
	public void HidePlayer(GameObject Player)
	{
		SkinnedMeshRenderer[] Renderers=Player.GetComponentsInChildren<SkinnedMeshRenderer>(); 
		foreach(SkinnedMeshRenderer c in Renderers)
		{
			c.enabled=false;
		}
	}
	public void ShowPlayer(GameObject Player)
	{
		SkinnedMeshRenderer[] Renderers=Player.GetComponentsInChildren<SkinnedMeshRenderer>(); 
		foreach(SkinnedMeshRenderer c in Renderers)
		{
			c.enabled=true;
		}
	}	
	/// <summary>
	/// Passes the exit request to GameInfo.QuitGame.
	/// </summary>
	public void ExitGame()
	{
		GameInfo.Instance.QuitGame();
	}
}
