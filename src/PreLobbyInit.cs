/*
 * Measures ping to each lobby server listed under LobbyPanel using Unity's legacy Network API.
 * Start gathers the ListServer entries. The coroutine then tries each server in turn, shows a
 * green ping on the first successful connection and disconnects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PreLobbyInit : MonoBehaviour {

    public GameObject LobbyClientServer;
    private Lobby MyLobby;
    private GameObject MyLobbyGO;
    private GameObject LobbyPanel;
    private int LobbyPort;
    private int MaxConnections;
    private bool UseNat;
    private string ServerIP;
    private string ServerPassword;
    public ListServer[] AllServers;

    void Start()
    {
        MyLobbyGO = GameObject.FindGameObjectWithTag("Lobby");
        LobbyPanel = GameObject.Find("LobbyPanel");
        AllServers= LobbyPanel.GetComponentsInChildren<ListServer>();
        MyLobby = MyLobbyGO.GetComponent<Lobby>();
    }

    public void ConnectToLobbyServerCO()
    {
        StartCoroutine(ConnectToLobbyServer());
    }

    public IEnumerator ConnectToLobbyServer()
    {
        for (int i = 0; i <= AllServers.Length-1; i++)
        {
            // Makes up to 11 attempts per server, with j running from 0 to 10. A failed attempt
            // waits 0.4 and then 0.5 seconds before retrying.
            for (int j = 0; j <= 10; j++)
            {
                Network.Connect(AllServers[i].ServerIP, AllServers[i].LobbyPort, AllServers[i].ServerPassword);
                if (!Network.isClient)
                {
                    yield return new WaitForSeconds(0.4f);
                }
                else
                {
                    // Uses the average ping of the first entry in Network.connections.
                    Debug.Log("Ping fromCycle " + Network.connections[0] + " is: " + Network.GetAveragePing(Network.connections[0]));
                    AllServers[i].ServerPing.text = Network.GetAveragePing(Network.connections[0]).ToString();
                    AllServers[i].ServerPing.color = Color.green;
                    yield return new WaitForSeconds(0.5f);
                    // Disconnects after a 0.5 second pause, then leaves the retry loop for the
                    // next server.
                    Network.Disconnect();
                    break;
                }
                yield return new WaitForSeconds(0.5f);
            }
            yield return new WaitForSeconds(0.5f);
        }
    }
}
