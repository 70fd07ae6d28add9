// Stand-in for Photon's client library (ExitGames.Client.Photon), not rebuilt here: the room-property table.
namespace ExitGames.Client.Photon
{
	public class Hashtable : System.Collections.Generic.Dictionary<object, object>
	{
	}
}
