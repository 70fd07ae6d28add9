using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One lobby server row: where to connect and the text its ping is shown on.
/// </summary>
public class ListServer : MonoBehaviour {
	public string ServerIP;
	public int LobbyPort;
	public string ServerPassword;
	public Text ServerPing;
}
