/*
 * On scene start, keeps the screen awake and creates the GameInfo prefab when no instance exists.
 * Otherwise it refreshes maps after half a second, returns the lobby to its panel unless LogInUser
 * is set, and reconnects. It also creates PShop once.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GameInit : MonoBehaviour {

    public GameObject GameInfoGO;
    public GameObject PshopGO;

    void Start () {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Debug.LogError("LogInUser " + GameInfo.LogInUser);

        if (!GameInfo.Instance)
        {
            Instantiate(GameInfoGO);
        }
        else
        {
            MapBrowser.Instance.Invoke("GetAllMaps", 0.5f);
            if (!GameInfo.LogInUser)
            {
                PLobby.MyLoobyState = PLobbyState.LobbyPanel;
                PLobby.Instance.LoadLobbyFromLevel();
            }

            GameInfo.Instance.ConnectToLobby();

        }

        if (!PShop.Instance)
        {
            Instantiate(PshopGO);
        }
    }
}
