// Stand-in for Photon Unity Networking (PUN), not rebuilt here: the room this client made, with its options.
public class Room
{
	public readonly string name;
	public readonly ExitGames.Client.Photon.Hashtable customProperties;
	public bool visible, open;
	public byte maxPlayers;

	internal Room(string roomName, RoomOptions options)
	{
		name = roomName;
		customProperties = options.customRoomProperties ?? new ExitGames.Client.Photon.Hashtable();
		visible = options.isVisible;
		open = options.isOpen;
		maxPlayers = options.maxPlayers;
	}
}
