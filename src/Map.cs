/*
 * Serializable settings for one map entry, created and edited by MapBrowser.
 */
using UnityEngine;

[System.Serializable]
public class Map {
	public string NameMap;
	public string NameRoom;
	public string GameMode;
	public byte MaxPlayers;
	public Texture2D MapImage;
	void Start () {

	}
}
