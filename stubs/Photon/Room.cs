// Stand-in for Photon Unity Networking (PUN), not rebuilt here: the room this client made, with its options.
public class Room
{
	public readonly ExitGames.Client.Photon.Hashtable customProperties;
	public bool visible;
	public byte maxPlayers;
	public readonly string[] propertiesListedInLobby;

	internal Room(RoomOptions options)
	{
		customProperties = options.customRoomProperties ?? new ExitGames.Client.Photon.Hashtable();
		visible = options.isVisible;
		maxPlayers = options.maxPlayers;
		propertiesListedInLobby = options.customRoomPropertiesForLobby;
	}
}
