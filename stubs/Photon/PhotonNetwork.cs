// Stand-in for Photon Unity Networking (PUN), not rebuilt here: one local client (player 1) with no server. Connecting
// always works, a created room is joined at once with this client as master, and remote players are played by the
// start and the tests through ReceiveRPC and SetMasterClient.
using System.Collections.Generic;
using UnityEngine;

public static class PhotonNetwork
{
	public static bool autoJoinLobby, CrcCheckEnabled;
	public static int MaxResendsBeforeDisconnect;
	public static bool connected { get; private set; }
	public static Room room { get; private set; }
	public static readonly PhotonPlayer player = new PhotonPlayer(1);
	/// <summary>Every RPC line this client sent: `RPC Method(arg, ...) -> Target`.</summary>
	public static readonly List<string> SentRPCs = new List<string>();
	static readonly List<PhotonPlayer> otherPlayers = new List<PhotonPlayer>();
	static PhotonPlayer masterClient;

	static PhotonNetwork()
	{
		Host.Resetting += Clear;
	}

	static void Clear()
	{
		autoJoinLobby = CrcCheckEnabled = connected = false;
		MaxResendsBeforeDisconnect = 0;
		SentRPCs.Clear();
		ClearRoom();
	}

	static void ClearRoom()
	{
		room = null;
		masterClient = null;
		otherPlayers.Clear();
	}

	public static bool inRoom { get { return room != null; } }

	public static bool isMasterClient { get { return inRoom && masterClient == player; } }

	public static void ConnectUsingSettings(string gameVersion)
	{
		connected = true;
	}

	/// <summary>No server to reach, so the round trip is 0 ms.</summary>
	public static int GetPing()
	{
		return 0;
	}

	/// <summary>
	/// Makes and joins the room with this client as master, then sends OnCreatedRoom and OnJoinedRoom to
	/// every live behaviour. False when not connected or already in a room.
	/// </summary>
	public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
	{
		if (!connected || inRoom)
			return false;
		room = new Room(roomOptions);
		masterClient = player;
		Host.Broadcast("OnCreatedRoom");
		Host.Broadcast("OnJoinedRoom");
		return true;
	}

	public static void LeaveRoom()
	{
		ClearRoom();
	}

	public static void Disconnect()
	{
		ClearRoom();
		connected = false;
	}

	public static void LoadLevel(string levelName)
	{
		Application.LoadLevel(levelName);
	}

	/// <summary>This client or a remote player that has sent an RPC; null for anyone else.</summary>
	public static PhotonPlayer Find(int id)
	{
		if (id == player.ID)
			return player;
		return otherPlayers.Find(p => p.ID == id);
	}

	/// <summary>
	/// An RPC from remote player playerId: a player not seen before joins the room (OnPhotonPlayerConnected), then
	/// the [PunRPC] method runs on every live object with a PhotonView that has it.
	/// </summary>
	public static void ReceiveRPC(int playerId, string method, params object[] args)
	{
		if (Find(playerId) == null)
		{
			PhotonPlayer newPlayer = new PhotonPlayer(playerId);
			otherPlayers.Add(newPlayer);
			Host.Broadcast("OnPhotonPlayerConnected", newPlayer);
		}
		foreach (GameObject go in Host.Objects)
		{
			PhotonView view = go.GetComponent<PhotonView>();
			if (view)
				view.Deliver(method, args);
		}
	}

	/// <summary>Hands the master role to newMaster and sends OnMasterClientSwitched to every live behaviour.</summary>
	public static void SetMasterClient(PhotonPlayer newMaster)
	{
		masterClient = newMaster;
		Host.Broadcast("OnMasterClientSwitched", newMaster);
	}
}
