// Stand-in for Photon Unity Networking (PUN), not rebuilt here: a player in the room, known by its ID.
public class PhotonPlayer
{
	public readonly int ID;

	public PhotonPlayer(int id)
	{
		ID = id;
	}

	/// <summary>The ID, as RPC lines and the start's commands write a player.</summary>
	public override string ToString()
	{
		return ID.ToString();
	}
}
