// Stand-in for the Unity engine's legacy networking (not rebuilt here): NetworkPlayer, a peer by index
// (0 the server, 1 this client once connected).
namespace UnityEngine
{
	public struct NetworkPlayer
	{
		internal int index;

		internal NetworkPlayer(int index) { this.index = index; }

		public override string ToString() => index.ToString();
	}
}
