/*
 * Builds a map list from the folders under persistentDataPath/Maps/10xMaps and lets the player
 * choose a map, game mode, room name and player cap before creating the Photon room. GetAllMaps
 * turns each folder into a Map through CreateMap, which skips names it already holds, so AllMaps
 * follows folder-listing order and SelectedMap indexes into it. The map and mode arrows change
 * SelectedMap and GameInfo.GameMode, and InitMap then copies the mode onto the selected Map and
 * redraws the texts and preview. CreateRoom reads the selected Map to build the room properties
 * and room name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine.UI;
using ExitGames.Client.Photon;




public class MapBrowser : MonoBehaviour {
	public List<string> NameOfMaps = new List<string>();
	public GameObject MapContainer;
	public GameObject MapDescrPrefab;
	public Text GameModeText;
	public Text NameMapText;
	public Text MaxPlayersText;
	public InputField NameRoomText;
	public InputField PasswordText;
	public Image MapImage;
	public Toggle NoRotation;
	public int SelectedMap = 0;
	public List<Map> AllMaps = new List<Map>();
	public static MapBrowser Instance { get; private set; }
	void Awake () {
		Instance = this;
		NoRotation.isOn = false;
		Hide ();
	}

	void Start () {
	
	}
	public void Show(){
		// Show needs more than two loaded maps; with fewer it only raises an alert and leaves the
		// screen hidden. It starts on Dusty in TDM, or on index 0 when no map is named Dusty.
		if (AllMaps.Count > 2) {
			SelectedMap = GetMapNumber ("Dusty");
			GameInfo.GameMode = "TDM";
			transform.localScale = Vector3.one;
			RoomsBrowser.Instance.Hide ();
			PLobby.Instance.BackButton.SetActive (true);
			PLobby.MyLoobyState = PLobbyState.CreateRoom;
			InitMap (SelectedMap);
		} else {
			PLobby.Instance.ShowAlertPanel("Maps not loaded");
		}
	}
	public void Hide(){
		transform.localScale = Vector3.zero;
	}
	public void InitMap(int num){
		if (NameRoomText) {
			NameRoomText.text = AllMaps [SelectedMap].NameRoom;
		}
		GameModeText.text = GetNameMode(GameInfo.GameMode);
		// Stamps the current GameInfo.GameMode onto the selected map, which the mode arrows and
		// CreateRoom read later.
		AllMaps [SelectedMap].GameMode = GameInfo.GameMode;
		if (NameMapText) {
			NameMapText.text = AllMaps [SelectedMap].NameMap;
		}
		if (MaxPlayersText) {
			MaxPlayersText.text = AllMaps [SelectedMap].MaxPlayers.ToString ();
		}
		// The sprite covers the whole texture, with its pivot at the bottom-left corner and 300
		// pixels per unit.
		MapImage.sprite = Sprite.Create(AllMaps [SelectedMap].MapImage, new Rect(0, 0, AllMaps [SelectedMap].MapImage.width, AllMaps [SelectedMap].MapImage.height),Vector2.zero,300); 
	}
	public string GetNameMode(string GameMode){
		// Unknown modes fall back to this TDM label. RU and UA take their text from MenuLang and
		// other languages get English, while Builder has one label for all languages.
		string Name = "TDM";
		if (GameMode == "TDM") {
			if (GameInfo.Lang == "RU") {
				Name = MenuLang.TDMRU;
			} else if ( GameInfo.Lang == "UA"){
				Name = MenuLang.TDMUA;
			}  else {
				Name = "TEAM DEATHMATCH";
			} 

		} else if (GameMode == "DM") {
			if (GameInfo.Lang == "RU") {
				Name = MenuLang.DMRU;
			} else if (GameInfo.Lang == "UA"){
				Name = MenuLang.DMUA;
			} else {
				Name = "DEATHMATCH";
			} 
			
		} else if (GameMode == "Builder") {
			Name = "CREATIVE";
		} else if (GameMode == "Infection") {
			if (GameInfo.Lang == "RU") {
				Name = MenuLang.InfectionRU;
			} else if (GameInfo.Lang == "UA"){
				Name = MenuLang.InfectionUA;
			} else {
				Name = "INFECTION";
			} 
		} else if (GameMode == "Classic") {
			if (GameInfo.Lang == "RU") {
				Name = MenuLang.ClassicRU;
			} else if (GameInfo.Lang == "UA"){
				Name = MenuLang.ClassicUA;
			} else {
				Name = "CLASSIC";
			} 
		} else if (GameMode == "Zombie") {
			if (GameInfo.Lang == "RU") {
				Name = MenuLang.ZombieRU;
			} else if (GameInfo.Lang == "UA"){
				Name = MenuLang.ZombieUA;
			} else {
				Name = "ZOMBIE";
			} 
		} else if (GameMode == "Invasion") {
			if (GameInfo.Lang == "RU") {
				Name = MenuLang.InvasionRU;
			} else if (GameInfo.Lang == "UA"){
				Name = MenuLang.InvasionUA;
			} else {
				Name = "ZOMBIE";
			} 
		}
		else if (GameMode == "Survival") {
			if (GameInfo.Lang == "RU") {
				Name = MenuLang.SurvivalRU;
			} else if (GameInfo.Lang == "UA"){
				Name = MenuLang.SurvivalUA;
			} else {
				Name = "SURVIVAL";
			} 



		} 
		return Name;
	}
	/// <summary>
	/// Returns the index of the first map with exactly that name, or 0 when nothing matches or the
	/// list is empty, so a missing name selects the first map.
	/// </summary>
	public int GetMapNumber(string Name){
		if (AllMaps.Count > 0) {
			for (int i = 0; i <= AllMaps.Count-1; i++) {
				if (AllMaps [i].NameMap == Name) {
					return i;
				}
			}
		} 
		return 0;
	}
	/// <summary>
	/// As a coroutine this must be run with StartCoroutine. It waits for the download to finish,
	/// creates Maps/Dir under persistentDataPath if needed, and overwrites MyFile there with the
	/// downloaded bytes.
	/// </summary>
	public IEnumerator GetMapFromWWW(string URL, string Dir, string MyFile) {
		WWW www = new WWW (URL);
		yield return www;

		byte[] bytes = www.bytes;
		if (!Directory.Exists(Application.persistentDataPath+"/Maps/"+Dir)){
			Directory.CreateDirectory(Application.persistentDataPath+"/Maps/"+Dir);
		}
		File.WriteAllBytes (Application.persistentDataPath+"/Maps/"+Dir+ "/"+MyFile, bytes);
	}
	public void GetAllMapsFromWWW(string Dir){

		// Requests eight region files, named by each combination of 0 and -1 for three
		// coordinates, plus the preview image, all through LogIn.GetMapsInfo under 10xMaps/Dir.
		LogIn.Instance.GetMapsInfo ("10xMaps/"+Dir, "0,0,0,.region");
		LogIn.Instance.GetMapsInfo ("10xMaps/"+Dir, "0,0,-1,.region");
		LogIn.Instance.GetMapsInfo ("10xMaps/"+Dir, "0,-1,0,.region");
		LogIn.Instance.GetMapsInfo ("10xMaps/"+Dir, "0,-1,-1,.region");
		LogIn.Instance.GetMapsInfo ("10xMaps/"+Dir, "-1,0,0,.region");
		LogIn.Instance.GetMapsInfo ("10xMaps/"+Dir, "-1,0,-1,.region");
		LogIn.Instance.GetMapsInfo ("10xMaps/"+Dir, "-1,-1,0,.region");
		LogIn.Instance.GetMapsInfo ("10xMaps/"+Dir, "-1,-1,-1,.region");

		LogIn.Instance.GetMapsInfo ("10xMaps/"+Dir, "Image.png");

	}

	public void GetAllMaps(){

		// The Land folder and its preview are written from the built-in Resources texture on every
		// call, so Land is listed even before anything is downloaded.
		if (!Directory.Exists (Application.persistentDataPath + "/Maps/10xMaps/Land/")) {
			Directory.CreateDirectory (Application.persistentDataPath + "/Maps/10xMaps/Land/");
		} 
		Texture2D tex = Resources.Load<Texture2D> ("Image");
		Debug.Log ("Filename " + tex.name);
		File.WriteAllBytes (Application.persistentDataPath + "/Maps/10xMaps/Land/" + "Image.png", tex.EncodeToPNG ());



		string[] direBase  = Directory.GetDirectories(Application.persistentDataPath+"/Maps/10xMaps/");

		// CreateMap is called once per file and keyed by the folder name, so a folder with nine
		// files makes nine calls, of which only the first adds a map. Empty folders add no map.
		foreach(string direct  in direBase ) {
			string[] files = Directory.GetFiles(direct );

			foreach(string file in files){
				FileInfo fileInfo = new FileInfo  (file);
				CreateMap (fileInfo.Directory.Name);

			}


		}


	}
	public void CreateMap(string NameMap){

		// NameOfMaps blocks duplicate names. The texture stays a blank 400 by 400 when the folder
		// has no Image.png.
		if (!NameOfMaps.Contains (NameMap)) {
			Texture2D tex = new Texture2D (400, 400);
			byte[] fileData;
			string FileName = Application.persistentDataPath + "/Maps/10xMaps/" + NameMap + "/" + "Image" + ".png";
			if (File.Exists (FileName)) {
				fileData = File.ReadAllBytes (FileName);
				tex.LoadImage (fileData); 
			}
			NameOfMaps.Add (NameMap);
			MapBrowser.Instance.CreateMap (NameMap, tex);
		}
	}
	public void CreateMap(string NameMap, Texture2D MapScreen ){
		
		Map newMap = new Map ();
		newMap.NameMap = NameMap;
		newMap.MapImage = MapScreen;
		newMap.MapImage.filterMode = FilterMode.Point;
		// Random.Range on ints excludes the upper bound, so the room name is Room followed by a
		// number from 10000 to 999999.
		newMap.NameRoom = "Room" + UnityEngine.Random.Range (10000, 1000000).ToString ();
		newMap.MaxPlayers =14;
		newMap.GameMode ="TDM";
		AllMaps.Add (newMap);
	}
	public void ChangeRoomName(){
		AllMaps [SelectedMap].NameRoom = NameRoomText.text;
	}
	/// <summary>
	/// Steps to the next index, wrapping from the last map to 0, then recurses while the result is
	/// a map the current mode excludes. DM and Invasion each exclude six maps, Builder excludes
	/// Land, and the remaining modes exclude Garden. Infection only switches between Office and
	/// Dusty, and Survival stays on Land.
	/// </summary>
	public void ChangeMapUp(){
		if (GameInfo.GameMode == "DM") {
			if (SelectedMap >= AllMaps.Count - 1) {
				SelectedMap = 0;
			} else {
				SelectedMap++;
			}
			if (SelectedMap == GetMapNumber ("2Castles") || SelectedMap == GetMapNumber ("Cemetery") || SelectedMap == GetMapNumber ("Subzero") || SelectedMap == GetMapNumber ("2Towers") || SelectedMap == GetMapNumber ("Assault") || SelectedMap == GetMapNumber ("Dusty")) {
				ChangeMapUp ();
			}

		} else if (GameInfo.GameMode == "Infection") {
			if (SelectedMap == GetMapNumber ("Office")) {
				SelectedMap = GetMapNumber ("Dusty");
			} else {
				if (SelectedMap == GetMapNumber ("Dusty")) {
					SelectedMap = GetMapNumber ("Office");
				} 
			}

		} else if (GameInfo.GameMode == "Invasion") {
			if (SelectedMap >= AllMaps.Count - 1) {
				SelectedMap = 0;
			} else {
				SelectedMap++;
			}
			if (SelectedMap == GetMapNumber ("Subzero") || SelectedMap == GetMapNumber ("2Towers") || SelectedMap == GetMapNumber ("Assault") || SelectedMap == GetMapNumber ("Dusty") || SelectedMap == GetMapNumber ("Zero") || SelectedMap == GetMapNumber ("Garden")) {
				ChangeMapUp ();
			}
		
		} else if (GameInfo.GameMode == "Builder") {
			if (SelectedMap >= AllMaps.Count - 1) {
				SelectedMap = 0;
			} else {
				SelectedMap++;
			}
			if (SelectedMap == GetMapNumber ("Land")) {
				ChangeMapUp ();
			}

		}else if (GameInfo.GameMode == "Survival") {
			SelectedMap = GetMapNumber ("Land");


		} else {
			if (SelectedMap >= AllMaps.Count - 1) {
				SelectedMap = 0;
			} else {
				SelectedMap++;
			}
			if (SelectedMap == GetMapNumber ("Garden")) {
				ChangeMapUp ();
			}
		}
		InitMap (SelectedMap);
	}
	/// <summary>
	/// Mirror of ChangeMapUp, stepping down and wrapping from 0 to the last index, with the same
	/// per-mode exclusions.
	/// </summary>
	public void ChangeMapDown(){
		if (GameInfo.GameMode == "DM") {
			if (SelectedMap <= 0) {
				SelectedMap = AllMaps.Count - 1;
			} else {
				SelectedMap--;
			}
			if (SelectedMap == GetMapNumber ("2Castles") || SelectedMap == GetMapNumber ("Cemetery") || SelectedMap == GetMapNumber ("Subzero") || SelectedMap == GetMapNumber ("2Towers") || SelectedMap == GetMapNumber ("Assault") || SelectedMap == GetMapNumber ("Dusty")) {
				ChangeMapDown ();
			}

		} else if (GameInfo.GameMode == "Infection") {
			if (SelectedMap == GetMapNumber ("Office")) {
				SelectedMap = GetMapNumber ("Dusty");
			} else {
				if (SelectedMap == GetMapNumber ("Dusty")) {
					SelectedMap = GetMapNumber ("Office");
				} 
			}

		} else if (GameInfo.GameMode == "Invasion") {
			if (SelectedMap <= 0) {
				SelectedMap = AllMaps.Count - 1;
			} else {
				SelectedMap--;
			}
			if (SelectedMap == GetMapNumber ("Subzero") || SelectedMap == GetMapNumber ("2Towers") || SelectedMap == GetMapNumber ("Assault") || SelectedMap == GetMapNumber ("Dusty") || SelectedMap == GetMapNumber ("Zero") || SelectedMap == GetMapNumber ("Garden")) {
				ChangeMapDown ();
			}

		} else if (GameInfo.GameMode == "Builder") {
			if (SelectedMap <= 0) {
				SelectedMap = AllMaps.Count-1;
			} else {
				SelectedMap--;
			}
			if (SelectedMap == GetMapNumber ("Land")) {
				ChangeMapDown ();
			}


		}else if (GameInfo.GameMode == "Survival") {
			SelectedMap = GetMapNumber ("Land");


		} else {
			if (SelectedMap <= 0) {
				SelectedMap = AllMaps.Count - 1;
			} else {
				SelectedMap--;
			}
			if (SelectedMap == GetMapNumber ("Garden")) {
				ChangeMapDown ();
			}
		}
		InitMap (SelectedMap);
	}
	public void MaxPlayerIncrease(){
		if(AllMaps.Count>0){
			
			// Steps in twos and wraps: 12 becomes 14, while 14 becomes 16 and the next check turns
			// that into 2.
			if(AllMaps [SelectedMap].MaxPlayers>=2 && AllMaps [SelectedMap].MaxPlayers<=14){
				AllMaps [SelectedMap].MaxPlayers += 2;
				if(MaxPlayersText){MaxPlayersText.text = AllMaps [SelectedMap].MaxPlayers.ToString ();}
			}
			if(AllMaps [SelectedMap].MaxPlayers>14){
				AllMaps [SelectedMap].MaxPlayers = 2;
				if(MaxPlayersText){MaxPlayersText.text = AllMaps [SelectedMap].MaxPlayers.ToString ();}
			}
		}
	}
	public void MaxPlayerDecrease(){
		if(AllMaps.Count>0){
			
			// Stepping down from 2 gives 0, which the next check turns into 14.
			if(AllMaps [SelectedMap].MaxPlayers>=2 && AllMaps [SelectedMap].MaxPlayers<=14){
				AllMaps [SelectedMap].MaxPlayers -= 2;
				if(MaxPlayersText){MaxPlayersText.text = AllMaps [SelectedMap].MaxPlayers.ToString ();}
			}
			if(AllMaps [SelectedMap].MaxPlayers<2){
				AllMaps [SelectedMap].MaxPlayers = 14;
				if(MaxPlayersText){MaxPlayersText.text = AllMaps [SelectedMap].MaxPlayers.ToString ();}
			}
		}
	}
	/// <summary>
	/// Cycles DM, Classic, Invasion, TDM, Survival, Builder and back to DM, and each step also
	/// picks that mode's starting map. The first three cases read the selected map's GameMode and
	/// the rest read GameInfo.GameMode. The two match once InitMap has copied the mode onto the
	/// map.
	/// </summary>
	public void GameModeIncrease(){
		if(AllMaps.Count>0){


			if(AllMaps [SelectedMap].GameMode == "DM"){
				GameInfo.GameMode = "Classic";
				SelectedMap = GetMapNumber ("Dusty");
				// InitMap runs only when GameModeText is assigned, so without that field the
				// selected map keeps its old GameMode.
				if(GameModeText){
					InitMap(SelectedMap);
				}
			} else if(AllMaps [SelectedMap].GameMode == "Classic"){
				GameInfo.GameMode = "Invasion";
				SelectedMap = GetMapNumber ("2Castles");
				if(GameModeText){
					InitMap(SelectedMap);
				}
			}
			else if(AllMaps [SelectedMap].GameMode == "Invasion"){
				GameInfo.GameMode = "TDM";
				SelectedMap = GetMapNumber ("Dusty");
				if(GameModeText){
					InitMap(SelectedMap);
				}

			}else if(GameInfo.GameMode == "TDM"){
				GameInfo.GameMode = "Survival";
				SelectedMap = GetMapNumber ("Land");
				if(GameModeText){
					InitMap(SelectedMap);
				}

			}else if(GameInfo.GameMode == "Survival"){
				GameInfo.GameMode = "Builder";
				SelectedMap = GetMapNumber ("Zero");
				if(GameModeText){
					InitMap(SelectedMap);
				}

			}else if(GameInfo.GameMode == "Builder"){
				GameInfo.GameMode = "DM";
				SelectedMap = GetMapNumber ("Garden");
				if(GameModeText){
					InitMap(SelectedMap);
				}

			}
		}
	}
	/// <summary>
	/// Walks the same cycle backwards: DM, Builder, Survival, TDM, Invasion, Classic, DM.
	/// </summary>
	public void GameModeDecrease(){
		if(AllMaps.Count>0){
			if(GameInfo.GameMode == "DM"){
				GameInfo.GameMode = "Builder";
				SelectedMap = GetMapNumber ("Zero");
				if(GameModeText){
					InitMap(SelectedMap);
				}

			}
			else if(GameInfo.GameMode == "Builder"){
				GameInfo.GameMode = "Survival";
				SelectedMap = GetMapNumber ("Land");
				if(GameModeText){
					InitMap(SelectedMap);
				}

			}else if(GameInfo.GameMode == "Survival"){
				GameInfo.GameMode = "TDM";
				SelectedMap = GetMapNumber ("Dusty");
				if(GameModeText){
					InitMap(SelectedMap);
				}

			}
			else if(AllMaps [SelectedMap].GameMode == "Classic"){
				GameInfo.GameMode = "DM";
				SelectedMap = GetMapNumber ("Garden");
				if(GameModeText){
					InitMap(SelectedMap);
				}
			} else if(AllMaps [SelectedMap].GameMode == "Invasion"){
				GameInfo.GameMode = "Classic";
				SelectedMap = GetMapNumber ("Dusty");
				if(GameModeText){
					InitMap(SelectedMap);
				}

			}else if(AllMaps [SelectedMap].GameMode == "TDM"){
				GameInfo.GameMode = "Invasion";
				SelectedMap = GetMapNumber ("2Castles");
				if(GameModeText){
					InitMap(SelectedMap);
				}
			}
		}
	}
	public void CreateRoom(){
		if (PhotonNetwork.connected) {

			if(NoRotation){
				GameInfo.NotChangeMap = NoRotation.isOn;
			}

			GameInfo.MasterID = "MA" + UnityEngine.Random.Range (10000, 1000000);
			GameInfo.GameMap = AllMaps [SelectedMap].NameMap;
			GameInfo.GameMode = AllMaps [SelectedMap].GameMode;
			// Only Infection sets the Zombie flag; every other mode clears it.
			if (GameInfo.GameMode == "Infection") {
				GameInfo.Zombie = true;
			}else{
				GameInfo.Zombie = false;
			}
			// Only these keys are exposed to lobby listings. Pass is stored in the room properties
			// but is left out of this list.
			string[] ShowArr = new string[]{"NM","type","Ping","MasterID","Ver","NoRotation"};
			ExitGames.Client.Photon.Hashtable OptionsRoom = new ExitGames.Client.Photon.Hashtable ();
			OptionsRoom.Add ("NM",AllMaps [SelectedMap].NameMap);
			OptionsRoom.Add ("type",AllMaps [SelectedMap].GameMode);
			OptionsRoom.Add ("Ping",GameInfo.Instance.GetComponent<vp_MPConnection>().TotalPing);
			OptionsRoom.Add ("MasterID",GameInfo.MasterID);
			OptionsRoom.Add ("Pass",PasswordText.text);
			OptionsRoom.Add ("Ver",GameInfo.VersionCode);
			OptionsRoom.Add ("NoRotation",GameInfo.NotChangeMap);

			// The room is open but not visible, which keeps it out of the lobby's room list.
			RoomOptions MyOpt = new RoomOptions (){ isOpen = true, isVisible = false, maxPlayers = AllMaps [SelectedMap].MaxPlayers
				,customRoomProperties = OptionsRoom,customRoomPropertiesForLobby = ShowArr };
			TypedLobby lobby = TypedLobby.Default;
			// When CreateRoom returns false the screen stays as it is. On success the browsers
			// close, the password is kept in GameInfo and the lobby state becomes ConnectingRoom.
			if( PhotonNetwork.CreateRoom(AllMaps [SelectedMap].NameRoom,MyOpt, lobby)){
				RoomsBrowser.Instance.Hide ();
				Instance.Hide ();	
				GameInfo.RoomPassw = PasswordText.text;
				PLobby.MyLoobyState = PLobbyState.ConnectingRoom;
				if(GameInfo.Instance){
				 GameInfo.Instance.StroeGameProgress ();
				}
			}
			
		} else {
			// When not connected, a localized alert is shown and a reconnect to the lobby starts.
			if (GameInfo.Lang == "RU") {
				PLobby.Instance.ShowAlertPanel(MenuLang.ConnectionUnstableRU);
			}
			else if (GameInfo.Lang == "UA") {
				PLobby.Instance.ShowAlertPanel(MenuLang.ConnectionUnstableUA);
			} else {
				PLobby.Instance.ShowAlertPanel("Connection unstable");
			}
			GameInfo.Instance.ConnectToLobby();
		}
	}
}
