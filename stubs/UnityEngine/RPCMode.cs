// Stand-in for the Unity engine's legacy networking (not rebuilt here): RPCMode, who receives a NetworkView RPC.
namespace UnityEngine
{
	public enum RPCMode { Server }
}
