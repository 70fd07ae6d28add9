using UnityEngine;

/// <summary>
/// The lobby server client: holds the player's login.
/// </summary>
public class Lobby : MonoBehaviour {
	public string LogIn;
}
