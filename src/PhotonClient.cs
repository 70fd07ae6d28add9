/*
 * Pairs each outgoing request with the code that receives it. Ask and Check calls go to the master
 * only; the master replies with an RPC to all, and the asker's ID in it picks out who acts. Each
 * receiver turns the sender's int ID into the string key that SpawnDirector or NetworkSpawner uses
 * for that sender's avatar. Damage aimed at this client's own ID goes to DamageMe, which records
 * the killer on SpawnDirector before lowering PlayerControl's Life.
 * SpawnDirector.CheckSpawnsMaster is the flag shared between a spawn request and its answer.
 */
using UnityEngine;

/// <summary>
/// The requests to the master and every receiver of the match's messages. Each RPC's first value is the
/// sender's ID, which names the sender's avatar here. The master answers a request with an RPC to all that
/// names the asker, and only the asker acts on it.
/// </summary>
public class PhotonClient : Photon.MonoBehaviour
{
	public static PhotonClient Instance { get; private set; }

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// The others take the creature's death; this client has already applied it.
	/// </summary>
	public void SendDeathBot(PhotonPlayer player, string NameCreature, string NetIDCreature, string TeamCreature, float Damage, string Weapoon, string KillerName, string KillerTeamID, string KillerNetworkID, int KillerXP, bool Headshoot, bool Explosion)
	{
		// Only the player's ID and the creature's name travel; receivers find the creature by that
		// name. Sending to Others keeps this client from applying the death twice.
		photonView.RPC("ReceiveDeathBot", PhotonTargets.Others, player.ID, NameCreature);
	}

	/// <summary>
	/// Asks the master to let this player spawn; CheckSpawnsMaster is 1 until the answer.
	/// </summary>
	public void CheckSpawnPlayer()
	{
		// Raised before the RPC goes out, so an answer that arrives quickly still finds the flag
		// set in ReceiveSpawnPlayer.
		SpawnDirector.Instance.CheckSpawnsMaster = 1;
		photonView.RPC("ReceiveCheckSpawnPlayer", PhotonTargets.MasterClient, PhotonNetwork.player.ID);
	}

	public void AskRebornPlayer(string PlayerID)
	{
		SpawnDirector.Instance.CheckSpawnsMaster = 1;
		// Uses the same flag and the same master answer as the first spawn.
		photonView.RPC("ReceiveAskRebornPlayer", PhotonTargets.MasterClient, PhotonNetwork.player.ID, PlayerID);
	}

	public void AskTime()
	{
		photonView.RPC("ReceiveAskTime", PhotonTargets.MasterClient, PhotonNetwork.player.ID);
	}

	public void AddPlayerToLeedboard()
	{
		// Sent to All, so this client lists itself too; LeedBoard skips names it already has.
		photonView.RPC("ReceiveAddPlayerToLeedboard", PhotonTargets.All, PhotonNetwork.player.ID, GameInfo.PlayerName);
	}

	[PunRPC]
	public void ReceiveCreatePlayer(int sender, string PlayerName, string PlayerID, string PlayerAnim, int XP, Vector3 position, Quaternion rotation, bool Zombie, bool isMaster, int Skin)
	{
		// The skin arrives as an int and is cast back to PlayerSkin, so both sides must share the
		// enum order.
		SpawnDirector.Instance.InstantiateRemotePlayerPrefab(sender.ToString(), PlayerName, PlayerID, PlayerAnim, XP, position, rotation, Zombie, isMaster, (PlayerSkin)Skin);
	}

	[PunRPC]
	public void ReceiveCoordinates(int sender, Vector3 position, string PlayerName, string PlayerID, string PlayerAnim, int XP, bool Zombie, bool isMaster, int Skin)
	{
		SpawnDirector.Instance.MoveRemotePlayerPrefab(sender.ToString(), PlayerName, PlayerID, PlayerAnim, XP, position, Zombie, isMaster, (PlayerSkin)Skin);
	}

	[PunRPC]
	public void ReceiveRotation(int sender, Quaternion rotation, string PlayerName, string PlayerID, string PlayerAnim)
	{
		SpawnDirector.Instance.RotateRemotePlayerPrefab(sender.ToString(), PlayerName, PlayerID, PlayerAnim, rotation);
	}

	[PunRPC]
	public void ReceiveRotationCamera(int sender, float rotation, string PlayerName, string PlayerID, string PlayerAnim)
	{
		SpawnDirector.Instance.RotateCameraPlayer(sender.ToString(), PlayerName, PlayerID, PlayerAnim, rotation);
	}

	[PunRPC]
	public void ReceiveAnimation(int sender, string PlayerAnim)
	{
		SpawnDirector.Instance.AnimateRemotePlayerPrefab(sender.ToString(), PlayerAnim);
	}

	/// <summary>
	/// This player's own ID takes the life here; any other names a remote avatar or a creature. Damage this
	/// client sent itself has no killer.
	/// </summary>
	[PunRPC]
	public void ReceiveDamageToEnemy(int sender, string KillerName, string KillerTeamID, int KillerXP, string NetIDEnemyToDamage, string Name, float Damage, string Weapoon, bool Headshoot)
	{
		// IDs are compared as strings, because the target's net ID travels as a string.
		if(NetIDEnemyToDamage == PhotonNetwork.player.ID.ToString())
		{
			// Damage this client sent at itself, such as from its own explosive, counts as not by
			// another player. It then carries no killer name and gets through spawn protection.
			bool byOther = sender != PhotonNetwork.player.ID;
			DamageMe(byOther, byOther ? KillerName : string.Empty, KillerXP, Damage, Weapoon, Headshoot);
			return;
		}
		// Any other ID is passed to both the avatar lookup and the creature lookup, and each one
		// acts only on the ID it knows. NetworkSpawner is checked first, because it may be absent
		// from the scene.
		SpawnDirector.Instance.GetDamageAvatar(NetIDEnemyToDamage, Damage, Weapoon);
		if(NetworkSpawner.Instance)
		{
			NetworkSpawner.Instance.GetDamageCreature(NetIDEnemyToDamage, Damage, KillerName, sender.ToString(), KillerTeamID, Weapoon, KillerXP, Headshoot);
		}
	}

	[PunRPC]
	public void ReceiveDamageFromCreature(int sender, string PlayerName, string PlayerID, string CreatureName, float Damage)
	{
		if(PlayerID == PhotonNetwork.player.ID.ToString())
		{
			// Counts as damage by another player, so spawn protection blocks it. There is no
			// killer name, XP is 0 and the weapon is "Zombie".
			DamageMe(true, string.Empty, 0, Damage, "Zombie", false);
		}
	}

	/// <summary>
	/// Takes life from this client's player and notes the kill for the death panels. While the spawn
	/// protection lasts, only self-inflicted damage gets through.
	/// </summary>
	void DamageMe(bool byOther, string KillerName, int KillerXP, float Damage, string Weapoon, bool Headshoot)
	{
		PlayerControl me = PlayerControl.Instance;
		// A dead player takes no more hits, so the killer recorded for the death panels is not
		// overwritten after death.
		if(!me || me.Life <= 0f || (byOther && me.isImmortal))
		{
			return;
		}
		// Each hit that lands overwrites these fields, so the hit that brings Life to 0 or below
		// is the one the death panels show.
		SpawnDirector.Instance.DeathNameKiller = KillerName;
		SpawnDirector.Instance.DeathXPLevKiller = KillerXP;
		SpawnDirector.Instance.DeathType = Weapoon;
		// The cast truncates toward zero: 37.9 damage is shown as 37.
		SpawnDirector.Instance.DeathDamageToPlayer = (int)Damage;
		SpawnDirector.Instance.KillerHeadshoot = Headshoot;
		me.Life -= Damage;
	}

	[PunRPC]
	public void ReceiveBotCoordinates(int sender, Vector3 position, string CreatureName, int CreatureType)
	{
		NetworkSpawner.Instance.MoveRemoteCreaturePrefab(CreatureName, CreatureType, position);
	}

	[PunRPC]
	public void ReceiveBotRotation(int sender, Quaternion rotation, string CreatureName)
	{
		NetworkSpawner.Instance.RotateRemoteCreaturePrefab(CreatureName, rotation);
	}

	[PunRPC]
	public void ReceiveBotAnimation(int sender, string CreatureName, string Anim)
	{
		NetworkSpawner.Instance.SendAnimation(CreatureName, Anim);
	}

	[PunRPC]
	public void ReceiveDeathBot(int sender, string NameCreature)
	{
		NetworkSpawner.Instance.Dead(NameCreature);
	}

	[PunRPC]
	public void ReceiveDeletePlayerForRespawn(int sender)
	{
		SpawnDirector.Instance.DeleteRemotePlayerPrefab(sender.ToString());
	}

	[PunRPC]
	public void ReceiveCheckSpawnPlayer(int sender)
	{
		AnswerSpawn(sender);
	}

	[PunRPC]
	public void ReceiveAskRebornPlayer(int sender, string PlayerID)
	{
		AnswerSpawn(sender);
	}

	void AnswerSpawn(int asker)
	{
		// Only the master replies, so there is one answer for each request.
		if(PhotonNetwork.isMasterClient)
		{
			photonView.RPC("ReceiveSpawnPlayer", PhotonTargets.All, PhotonNetwork.player.ID, asker);
		}
	}

	/// <summary>
	/// The master's answer: the asker spawns, once.
	/// </summary>
	[PunRPC]
	public void ReceiveSpawnPlayer(int sender, int asker)
	{
		// The flag is cleared before spawning, so a repeated answer finds 0 and does nothing.
		if(asker == PhotonNetwork.player.ID && SpawnDirector.Instance.CheckSpawnsMaster == 1)
		{
			SpawnDirector.Instance.CheckSpawnsMaster = 0;
			SpawnDirector.Instance.SpawnPlayer();
		}
	}

	[PunRPC]
	public void ReceiveAskTime(int sender)
	{
		if(PhotonNetwork.isMasterClient)
		{
			// The master's own timer values go to all clients, and ReceiveTime applies them only
			// on the client that asked.
			photonView.RPC("ReceiveTime", PhotonTargets.All, PhotonNetwork.player.ID, sender, Timer.Instance.Minutes, Timer.Instance.Seconds);
		}
	}

	[PunRPC]
	public void ReceiveTime(int sender, int asker, int Minutes, int Seconds)
	{
		if(asker == PhotonNetwork.player.ID)
		{
			Timer.Instance.Minutes = Minutes;
			Timer.Instance.Seconds = Seconds;
		}
	}

	[PunRPC]
	public void ReceiveAddPlayerToLeedboard(int sender, string PlayerName)
	{
		// The leaderboard may be missing from the scene, so the name is added only when one
		// exists.
		if(LeedBoard.Instance)
		{
			LeedBoard.Instance.AddPlayerToLeedboard(PlayerName);
		}
	}

	[PunRPC]
	public void ReceiveGoDeadPlayerPrefab(int sender, string PlayerName, float Damage)
	{
		SpawnDirector.Instance.GoDeadPlayerPrefab(PlayerName, Damage);
	}

	[PunRPC]
	public void ReceiveThrowGrenade(int sender, Vector3 position, Quaternion rotation, Vector3 Impulse)
	{
		SpawnDirector.Instance.ThrowGrenade(sender.ToString(), position, rotation, Impulse);
	}

	[PunRPC]
	public void ReceiveLaunchRocket(int sender, Vector3 position, Quaternion rotation, Vector3 Impulse)
	{
		SpawnDirector.Instance.LaunchRocket(sender.ToString(), position, rotation, Impulse);
	}

	[PunRPC]
	public void ReceiveGob(int sender, Vector3 position, Quaternion rotation, Vector3 Impulse)
	{
		SpawnDirector.Instance.Gob(sender.ToString(), position, rotation, Impulse);
	}

	[PunRPC]
	public void ReceiveHideRemotePlayer(int sender)
	{
		SpawnDirector.Instance.HideRemotePlayer(sender.ToString());
	}

	[PunRPC]
	public void ReceiveShowRemotePlayer(int sender)
	{
		SpawnDirector.Instance.ShowRemotePlayer(sender.ToString());
	}

	[PunRPC]
	public void ReceiveChangeAvatarIDInGame(int sender, string PlayerID, int Skin)
	{
		SpawnDirector.Instance.ChangeAvatarIDInGame(sender.ToString(), PlayerID, (PlayerSkin)Skin);
	}

	void OnMasterClientSwitched(PhotonPlayer newMasterClient)
	{
		if(NetworkSpawner.Instance)
		{
			// Photon calls this when the master changes; the spawner is told only if one exists.
			NetworkSpawner.Instance.ChangeMaster();
		}
	}
}
