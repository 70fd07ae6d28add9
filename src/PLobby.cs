using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// The lobby screen: its panels, the alert panel and the lobby state.
/// </summary>
public class PLobby : MonoBehaviour {
	public GameObject LoadingPanel;
	public GameObject ConnectingPanel;
	public GameObject ServersOrStorePanel;
	public GameObject BackButton;
	public GameObject AlertPanel;
	public Text AlertText;
	public static PLobbyState MyLoobyState;
	public static PLobby Instance { get; private set; }
	void Awake () {
		Instance = this;
	}
	public void ShowAlertPanel(string Message){
		AlertText.text = Message;
		AlertPanel.SetActive (true);
	}
	public void LoadLobbyFromLevel(){
		if (LoadingPanel) {
			LoadingPanel.SetActive (false);
		}
		ConnectingPanel.SetActive (false);
		StartCoroutine (ShowLobbyPanel ());
	}
	/// <summary>
	/// Waits a frame, so MainPanel has started (its Start hides it) before it is shown.
	/// </summary>
	IEnumerator ShowLobbyPanel(){
		yield return null;
		MainPanel.Instance.Show ();
	}
	/// <summary>
	/// Photon calls this once this client is in a room: the room's creator starts the match.
	/// </summary>
	void OnJoinedRoom () {
		GameInfo.Instance.StartGame ();
	}
}
