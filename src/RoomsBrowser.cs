using UnityEngine;

/// <summary>
/// The room list panel. Hidden by scaling, like MapBrowser.
/// </summary>
public class RoomsBrowser : MonoBehaviour {
	public static RoomsBrowser Instance { get; private set; }
	void Awake () {
		Instance = this;
	}
	public void Hide(){
		transform.localScale = Vector3.zero;
	}
}
