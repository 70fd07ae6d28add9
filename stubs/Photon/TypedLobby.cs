// Stand-in for Photon Unity Networking (PUN), not rebuilt here: the lobby a room is listed in (only the default one).
public class TypedLobby
{
	public static readonly TypedLobby Default = new TypedLobby();
}
