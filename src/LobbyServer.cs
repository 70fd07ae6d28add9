using UnityEngine;

public class LobbyServer : MonoBehaviour {

    /// <summary>
    /// Connection details for one lobby server, set in the inspector.
    /// </summary>
    public string ServerIP;
    public string ServerPassword;
    public int Port;
    // Use this for initialization
    void Start()
    {
    }
}
