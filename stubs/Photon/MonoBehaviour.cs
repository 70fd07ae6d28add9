// Stand-in for Photon Unity Networking (PUN), not rebuilt here: Photon.MonoBehaviour, a behaviour that reaches its PhotonView.
namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
	}
}
