// Stand-in for UFPS Multiplayer's vp_MPConnection, not rebuilt here: connects to Photon and, while StayConnected,
// retries every few seconds when the connection is lost, unless its timer is paused.
using UnityEngine;

public class vp_MPConnection : MonoBehaviour
{
	const float RetrySeconds = 5f;

	public static bool StayConnected;
	public vp_Timer.Handle m_ConnectionTimer;
	/// <summary>Photon's round trip in ms, refreshed each frame.</summary>
	public int TotalPing;
	float m_NextTry;

	static vp_MPConnection()
	{
		Host.Resetting += () => StayConnected = false;
	}

	void Awake()
	{
		m_ConnectionTimer = new vp_Timer.Handle();
	}

	/// <summary>Connects now and restarts the retry timer.</summary>
	public void Connect()
	{
		m_ConnectionTimer.Paused = false;
		m_NextTry = Time.time + RetrySeconds;
		PhotonNetwork.ConnectUsingSettings("1");
	}

	void Update()
	{
		TotalPing = PhotonNetwork.GetPing();
		if (Time.time < m_NextTry)
			return;
		m_NextTry = Time.time + RetrySeconds;
		if (StayConnected && !PhotonNetwork.connected && !m_ConnectionTimer.Paused)
		{
			Debug.Log("Reconnecting to Photon");
			Connect();
		}
	}
}
