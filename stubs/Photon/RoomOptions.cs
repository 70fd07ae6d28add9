// Stand-in for Photon Unity Networking (PUN), not rebuilt here: the options a room is created with.
public class RoomOptions
{
	public bool isOpen = true, isVisible = true;
	public byte maxPlayers;
	public ExitGames.Client.Photon.Hashtable customRoomProperties;
	public string[] customRoomPropertiesForLobby;
}
