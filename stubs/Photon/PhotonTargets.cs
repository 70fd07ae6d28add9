// Stand-in for Photon Unity Networking (PUN), not rebuilt here: who an RPC goes to.
public enum PhotonTargets
{
	All, Others, MasterClient
}
