// Stand-in for Photon Unity Networking (PUN), not rebuilt here: marks a method that PhotonView.RPC may call.
[System.AttributeUsage(System.AttributeTargets.Method)]
public class PunRPC : System.Attribute
{
}
