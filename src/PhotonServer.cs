using UnityEngine;

/// <summary>
/// The send side of the match's messages. Each send is an RPC whose first value is this player's ID; PhotonClient
/// receives it on every client it goes to. Moves go to the others only, so nobody gets an avatar of itself.
/// </summary>
public class PhotonServer : Photon.MonoBehaviour
{
	public static PhotonServer Instance { get; private set; }

	void Awake()
	{
		Instance = this;
	}

	public void CreatePlayer(string PlayerName, string PlayerID, string PlayerAnim, int XP, Vector3 position, Quaternion rotation, bool Zombie, bool isMaster, int Skin)
	{
		photonView.RPC("ReceiveCreatePlayer", PhotonTargets.Others, PhotonNetwork.player.ID, PlayerName, PlayerID, PlayerAnim, XP, position, rotation, Zombie, isMaster, Skin);
	}

	public void SendCoordinatesToAllEnemies(Vector3 position, string PlayerName, string PlayerID, string PlayerAnim, int XP, bool Zombie, bool isMaster, int Skin)
	{
		photonView.RPC("ReceiveCoordinates", PhotonTargets.Others, PhotonNetwork.player.ID, position, PlayerName, PlayerID, PlayerAnim, XP, Zombie, isMaster, Skin);
	}

	public void SendRotationToAllEnemies(Quaternion rotation, string PlayerName, string PlayerID, string PlayerAnim)
	{
		photonView.RPC("ReceiveRotation", PhotonTargets.Others, PhotonNetwork.player.ID, rotation, PlayerName, PlayerID, PlayerAnim);
	}

	public void SendRotationCameraToAllEnemies(float rotation, string PlayerName, string PlayerID, string PlayerAnim)
	{
		photonView.RPC("ReceiveRotationCamera", PhotonTargets.Others, PhotonNetwork.player.ID, rotation, PlayerName, PlayerID, PlayerAnim);
	}

	public void SendAnimationToAllEnemies(string PlayerAnim)
	{
		photonView.RPC("ReceiveAnimation", PhotonTargets.Others, PhotonNetwork.player.ID, PlayerAnim);
	}

	/// <summary>
	/// Goes to everyone, this client too: the target's own client takes the life, the others show the hit.
	/// The killer's name, team and XP go with it.
	/// </summary>
	public void SendDamageToEnemy(string NetIDEnemyToDamage, string Name, float Damage, string Weapoon, bool Headshoot)
	{
		photonView.RPC("ReceiveDamageToEnemy", PhotonTargets.All, PhotonNetwork.player.ID, GameInfo.PlayerName, GameInfo.PlayerID, GameInfo.Experience, NetIDEnemyToDamage, Name, Damage, Weapoon, Headshoot);
	}

	/// <summary>
	/// A creature's bite; the client whose ID is PlayerID takes it.
	/// </summary>
	public void SendDamageFromCreature(string PlayerName, string PlayerID, string CreatureName, float Damage)
	{
		photonView.RPC("ReceiveDamageFromCreature", PhotonTargets.All, PhotonNetwork.player.ID, PlayerName, PlayerID, CreatureName, Damage);
	}

	public void SendBotCoordinatesToAllEnemies(Vector3 position, string CreatureName, int CreatureType)
	{
		photonView.RPC("ReceiveBotCoordinates", PhotonTargets.Others, PhotonNetwork.player.ID, position, CreatureName, CreatureType);
	}

	public void SendBotRotationToAllEnemies(Quaternion rotation, string CreatureName)
	{
		photonView.RPC("ReceiveBotRotation", PhotonTargets.Others, PhotonNetwork.player.ID, rotation, CreatureName);
	}

	public void SendBotAnimationToAllEnemies(string CreatureName, string Anim)
	{
		photonView.RPC("ReceiveBotAnimation", PhotonTargets.Others, PhotonNetwork.player.ID, CreatureName, Anim);
	}

	/// <summary>
	/// The others drop this player's avatar before it spawns again.
	/// </summary>
	public void DeletePlayerForRespawn()
	{
		photonView.RPC("ReceiveDeletePlayerForRespawn", PhotonTargets.Others, PhotonNetwork.player.ID);
	}

	/// <summary>
	/// The players on team Terror: this one and the remote ones.
	/// </summary>
	public int GetNumTerror()
	{
		int num = GameInfo.PlayerID == "Terror" ? 1 : 0;
		foreach(GameObject enemy in SpawnDirector.Instance.EnemyGO)
		{
			if(enemy.GetComponent<AvatarAnim>().ID == "Terror")
			{
				num++;
			}
		}
		return num;
	}
}
