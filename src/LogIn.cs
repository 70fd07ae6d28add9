using UnityEngine;
using System.Collections;

/// <summary>
/// Downloads the maps from the map server on the first run, then opens the lobby and connects.
/// GameInit handles the return from a match.
/// </summary>
public class LogIn : MonoBehaviour {
	/// <summary>
	/// The map server's base URL, ending with "/".
	/// </summary>
	public string MapsURL;
	/// <summary>
	/// The map folders to download.
	/// </summary>
	public string[] MapNames = new string[0];
	public static LogIn Instance { get; private set; }
	private bool FirstRun;
	private int Downloads;
	void Awake () {
		Instance = this;
		// GameInfo outlives scene loads, so it is missing only on the first run.
		FirstRun = !GameInfo.Instance;
	}
	void Start () {
		if (FirstRun) {
			StartCoroutine (LoadMapsAndLobby ());
		}
	}
	IEnumerator LoadMapsAndLobby(){
		foreach (string Map in MapNames) {
			MapBrowser.Instance.GetAllMapsFromWWW (Map);
		}
		while (Downloads > 0 || !GameInfo.Instance) {
			yield return null;
		}
		MapBrowser.Instance.GetAllMaps ();
		PLobby.MyLoobyState = PLobbyState.LobbyPanel;
		PLobby.Instance.LoadLobbyFromLevel ();
		GameInfo.Instance.ConnectToLobby ();
	}
	public void GetMapsInfo(string Dir, string MyFile){
		Downloads++;
		StartCoroutine (GetMap (Dir, MyFile));
	}
	IEnumerator GetMap(string Dir, string MyFile){
		yield return MapBrowser.Instance.GetMapFromWWW (MapsURL + Dir + "/" + MyFile, Dir, MyFile);
		Downloads--;
	}
}
