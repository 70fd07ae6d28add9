/*
 * Drives the lobby in scene 0 through the public members of its panels and singletons and through
 * the start's typed commands. It then checks texts, scales, active flags, sent RPCs, files in the
 * temporary data folder and recorded analytics hits. Each test starts from the fresh boot that
 * GameTest gives it. A test that needs the maps listed calls FirstRun first, and one that needs
 * scene 1 calls StartMatch. Timed steps are driven by Frames, so the order of Frames calls and
 * direct calls in each test decides what state the asserts see.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The lobby, through scene 0 as the start builds it.</summary>
public class LobbyTests : GameTest
{
	/// <summary>The first run: LogIn has downloaded the maps and opened the lobby (GameInit made GameInfo and PShop).</summary>
	static void FirstRun()
	{
		// Tests that call this expect that, after these six frames, the maps are on disk, fourteen
		// are listed and Photon is connected, as the first test checks.
		Frames(6);
	}

	/// <summary>The map list in name order (the folder order the maps are read in is the file system's).</summary>
	static MapBrowser SortedMaps()
	{
		var maps = MapBrowser.Instance;
		// The sort is done in place on the browser's own list, so ChangeMapUp and ChangeMapDown
		// then step through it in this order: from Dusty, one step up reaches Land and two steps
		// down reach Cemetery.
		maps.AllMaps.Sort((a, b) => string.CompareOrdinal(a.NameMap, b.NameMap));
		return maps;
	}

	[Fact]
	public void FirstRunDownloadsTheMapsListsThemAndOpensTheLobby()
	{
		FirstRun();
		Assert.True(GameInfo.Instance && PShop.Instance && GameInfo.Instance.GetComponent<vp_MPConnection>());
		Assert.Equal(9, Directory.GetFiles(Path.Combine(DataPath, "Maps", "10xMaps", "Dusty")).Length);
		Assert.True(File.Exists(Path.Combine(DataPath, "Maps", "10xMaps", "Land", "Image.png")));
		Assert.Equal(14, MapBrowser.Instance.AllMaps.Count);
		Assert.Contains("Subzero", MapBrowser.Instance.NameOfMaps);
		Assert.Contains("Text LevelPlayerText: \"LVL 00\"", Run("show"));
		Assert.False(PLobby.Instance.LoadingPanel.activeSelf);
		Assert.True(PhotonNetwork.connected);
	}

	/// <summary>
	/// The return path runs in a fixed order. QuitGame disconnects and flags the advert at once.
	/// One frame later scene 0 is back with the same GameInfo, an emptied map list and a new
	/// connection. Only after fifteen more frames are the fourteen maps listed again.
	/// </summary>
	[Fact]
	public void BackFromAMatchReusesGameInfoRelistsTheMapsAndReconnects()
	{
		StartMatch("Dusty", "TDM");
		Assert.Equal(1, Application.loadedLevel);
		var info = GameInfo.Instance;
		info.QuitGame();
		Assert.False(PhotonNetwork.connected);
		Assert.True(Advertiser.Instance.needToShow);
		Frames(1);
		Assert.Same(info, GameInfo.Instance);
		// Counting the objects that carry GameInfo shows that re-entering scene 0 did not add a
		// second one beside the kept instance.
		Assert.Single(Host.Objects, o => o.GetComponent<GameInfo>());
		Assert.Empty(MapBrowser.Instance.AllMaps);
		Assert.True(PhotonNetwork.connected);
		Frames(15);
		Assert.Equal(14, MapBrowser.Instance.AllMaps.Count);
		Assert.Equal(Vector3.one, MainPanel.Instance.transform.localScale);
	}

	/// <summary>
	/// 950 XP is shown as level 03 with the rank Corporal and as "950 OUT OF 1400 XP". Silver is
	/// padded to five digits, here 00000.
	/// </summary>
	[Fact]
	public void StatsPanelShowsRankAndTotalsInTheLanguageButNotOverOptions()
	{
		FirstRun();
		GameInfo.PlayerName = "Bob";
		GameInfo.Experience = 950;
		GameInfo.KillsTotal = 12;
		GameInfo.DeathTotal = 5;
		var main = MainPanel.Instance;
		main.ShowStatisticPanel();
		main.InitFollowPanel();
		string shown = Run("show");
		foreach (string line in new[] { "NamePlayerText: \"Bob\"", "LevelPlayerText: \"LVL 03\"", "StatisticLevelAndGradeText: \"LEVEL 03 Corporal\"",
			"StatisticXPPlayerText: \"950 OUT OF 1400 XP\"", "NumSilverPlayerText: \"00000\"", "StatisticKillsText: \"KILLS IN TOTAL: 12\"",
			"StatisticDeathsText: \"DEATHS: 5\"", "StatisticTotalGamesText: \"TOTAL GAMES PLAYED: 0\"" })
			Assert.Contains("Text " + line, shown);
		Assert.Equal("Corporal", main.PlayerRank.sprite.name);
		Assert.False(PLobby.Instance.ServersOrStorePanel.activeSelf);
		// With the default language the follow panel offers FB only.
		Assert.True(main.FBFollow.activeSelf && !main.VKFollow.activeSelf);

		// The language change is applied by calling UpdateInfo and InitFollowPanel again. The
		// grade then uses MenuLang's UA rank string, and the follow panel switches to VK.
		GameInfo.Lang = "UA";
		main.UpdateInfo();
		main.InitFollowPanel();
		Assert.Equal("LEVEL 03 " + MenuLang.CorporalUA, main.StatisticLevelAndGradeText.text);
		Assert.True(main.VKFollow.activeSelf && !main.FBFollow.activeSelf);

		main.HideStatisticPanel();
		Assert.True(PLobby.Instance.ServersOrStorePanel.activeSelf);
		// With Options scaled to one, ShowStatisticPanel leaves the statistics unshown, so no
		// kills text appears in the dump.
		Options.Instance.transform.localScale = Vector3.one;
		main.ShowStatisticPanel();
		Assert.DoesNotContain("StatisticKillsText", Run("show"));
	}

	[Fact]
	public void RoomSetUpStepsMapsModesAndPlayers()
	{
		// Before FirstRun the maps are not listed yet, and Show answers with the alert text.
		Run("call MapBrowser Show");
		Assert.Equal("Maps not loaded", PLobby.Instance.AlertText.text);
		FirstRun();
		var maps = SortedMaps();
		maps.Show();
		Func<string> map = () => maps.NameMapText.text;
		Assert.Equal(("Dusty", "TEAM DEATHMATCH"), (map(), maps.GameModeText.text));
		maps.ChangeMapUp();
		Assert.Equal("Land", map());
		maps.ChangeMapDown();
		maps.ChangeMapDown();
		Assert.Equal("Cemetery", map());

		// Each GameModeIncrease moves to the next mode and shows the map that mode lands on. After
		// ZOMBIE the cycle wraps back to TEAM DEATHMATCH on Dusty, where it began.
		var cycle = new[] { ("SURVIVAL", "Land"), ("CREATIVE", "Zero"), ("DEATHMATCH", "Garden"), ("CLASSIC", "Dusty"), ("ZOMBIE", "2Castles"), ("TEAM DEATHMATCH", "Dusty") };
		foreach (var step in cycle)
		{
			maps.GameModeIncrease();
			Assert.Equal(step, (maps.GameModeText.text, map()));
		}
		// Decrease walks the same cycle backwards and shows the same map for each mode.
		foreach (var step in new[] { ("ZOMBIE", "2Castles"), ("CLASSIC", "Dusty"), ("DEATHMATCH", "Garden") })
		{
			maps.GameModeDecrease();
			Assert.Equal(step, (maps.GameModeText.text, map()));
		}
		// Map steps depend on the mode: in DEATHMATCH from Garden, one step down gives Bunker and
		// two steps up give Land.
		maps.ChangeMapDown();
		Assert.Equal("Bunker", map());
		maps.ChangeMapUp();
		maps.ChangeMapUp();
		Assert.Equal("Land", map());
		// Setting GameMode directly and picking the map by name bypasses the mode buttons.
		// ChangeMapUp from 2Castles in Invasion then gives Bunker.
		GameInfo.GameMode = "Invasion";
		maps.SelectedMap = maps.GetMapNumber("2Castles");
		maps.ChangeMapUp();
		Assert.Equal("Bunker", map());

		// The player count wraps both ways: one step up from the starting 14 gives 2, and one step
		// down from 2 gives 14 again.
		maps.MaxPlayerIncrease();
		Assert.Equal("2", maps.MaxPlayersText.text);
		maps.MaxPlayerDecrease();
		Assert.Equal("14", maps.MaxPlayersText.text);
		// ChangeRoomName copies the typed name into the selected map's NameRoom. InitMap, run
		// after Lang becomes "RU", shows the Invasion name from MenuLang's RU strings.
		maps.NameRoomText.text = "MyRoom";
		maps.ChangeRoomName();
		GameInfo.Lang = "RU";
		maps.InitMap(maps.SelectedMap);
		Assert.Equal(("MyRoom", MenuLang.InvasionRU), (maps.AllMaps[maps.SelectedMap].NameRoom, maps.GameModeText.text));
	}

	[Fact]
	public void CreateRoomPutsTheSettingsInTheRoomAndStartsTheMatch()
	{
		FirstRun();
		// With Photon disconnected first, CreateRoom fails with the "Connection unstable" alert.
		// The asserts after it show Photon connected again but no room made.
		PhotonNetwork.Disconnect();
		var maps = MapBrowser.Instance;
		maps.Show();
		maps.CreateRoom();
		Assert.Equal("Connection unstable", PLobby.Instance.AlertText.text);
		Assert.True(PhotonNetwork.connected && !PhotonNetwork.inRoom);

		maps.PasswordText.text = "secret";
		maps.NoRotation.isOn = true;
		var loading = PLobby.Instance.LoadingPanel;
		maps.CreateRoom();
		var room = PhotonNetwork.room;
		// With a password set, the room is made invisible and Pass is left out of the properties
		// listed in the lobby, though the room's custom properties still hold it.
		Assert.True(PhotonNetwork.isMasterClient && !room.visible);
		Assert.Equal(14, room.maxPlayers);
		Assert.Equal(new object[] { "Dusty", "TDM", GameInfo.MasterID, "secret", 5, true },
			new[] { "NM", "type", "MasterID", "Pass", "Ver", "NoRotation" }.Select(k => room.customProperties[k]));
		Assert.DoesNotContain("Pass", room.propertiesListedInLobby);
		// The same settings are copied back into GameInfo's statics. Joining the room starts the
		// match at once: the loading panel is up and scene 1 is loaded without any Frames call.
		Assert.StartsWith("MA", GameInfo.MasterID);
		Assert.Equal(("Dusty", "TDM", "secret", true), (GameInfo.GameMap, GameInfo.GameMode, GameInfo.RoomPassw, GameInfo.NotChangeMap));
		Assert.True(loading.activeSelf);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MapDownloadWritesTheServersFiles()
	{
		FirstRun();
		// Deleting the whole Maps folder makes the download write every file anew. The expected
		// files come from the maps folder under the test's base directory and are compared by name
		// and byte for byte.
		Directory.Delete(Path.Combine(DataPath, "Maps"), true);
		MapBrowser.Instance.GetAllMapsFromWWW("Oman");
		Frames(2);
		string server = Path.Combine(AppContext.BaseDirectory, "maps", "10xMaps", "Oman"), local = Path.Combine(DataPath, "Maps", "10xMaps", "Oman");
		var files = Directory.GetFiles(server).Select(Path.GetFileName).OrderBy(f => f).ToList();
		Assert.Equal(9, files.Count);
		Assert.Equal(files, Directory.GetFiles(local).Select(Path.GetFileName).OrderBy(f => f));
		Assert.All(files, f => Assert.Equal(File.ReadAllBytes(Path.Combine(server, f)), File.ReadAllBytes(Path.Combine(local, f))));
	}

	/// <summary>
	/// Row 0 is pointed at port 1, where no connection is made. The coroutine logs one failure for
	/// each of eleven tries and leaves that ping as "-", while row 1 gets a non-negative ping
	/// coloured green. The 400 frames leave time for all the tries.
	/// </summary>
	[Fact]
	public void LobbyServerPingTriesEachServerElevenTimesThenShowsThePingInGreen()
	{
		Frames(2);
		var rows = GameObject.Find("LobbyPanel").GetComponentsInChildren<ListServer>();
		rows[0].LobbyPort = 1;
		Run("call PreLobbyInit ConnectToLobbyServerCO");
		Frames(400);
		Assert.Equal(11, Output.ToString().Split('\n').Count(l => l.StartsWith("Failed to connect to 127.0.0.1:1")));
		Assert.Equal("-", rows[0].ServerPing.text);
		Assert.True(int.Parse(rows[1].ServerPing.text) >= 0);
		Assert.Equal(Color.green, rows[1].ServerPing.color);
	}

	[Fact]
	public void LobbyInventoryResetsTheAccountAndTalksToTheLobbyServer()
	{
		FirstRun();
		LobbyInventory.SilverCoins = 300;
		GameInfo.KillsTotal = 4;
		GameInfo.MySkin = PlayerSkin.Pool;
		LobbyInventory.AK47Shop.Byed = true;
		LobbyInventory.Pool.Selected = true;
		// NewAccount resets coins, kills and skin, and sets the shop flags of a new account:
		// MP5Shop selected, GlokShop bought, AK47Shop not bought, and Standart selected, with its
		// material on the shop mesh.
		LobbyInventory.NewAccount();
		Assert.Equal((0, 0), (LobbyInventory.SilverCoins, GameInfo.KillsTotal));
		Assert.True(LobbyInventory.MP5Shop.Selected && LobbyInventory.GlokShop.Byed && !LobbyInventory.AK47Shop.Byed);
		Assert.True(LobbyInventory.Standart.Selected && !LobbyInventory.Pool.Selected);
		Assert.Equal(PlayerSkin.Soldier, GameInfo.MySkin);
		Assert.Equal("StandartT", LobbyShop.Instance.PlayerMesh.sharedMaterial.name);
		// AddAllAmmo refills the AK47 from 3 to 20.
		LobbyInventory.AK47Shop.Ammo = 3;
		LobbyInventory.AddAllAmmo();
		Assert.Equal(20, LobbyInventory.AK47Shop.Ammo);

		var inventory = LobbyInventory.Instance;
		inventory.HideAllPlayerPrefs();
		Assert.DoesNotContain("NamePlayerText", Run("show"));
		inventory.ShowAllPlayerPrefs();
		inventory.GetComponent<Lobby>().LogIn = "bob";
		LobbyInventory.GoldCoins = 42;
		inventory.UpdatePlayerPrefs();
		string shown = Run("show");
		Assert.Contains("Text NamePlayerText: \"bob\"", shown);
		Assert.Contains("Text NumGoldPlayerText: \"00042\"", shown);
		inventory.AskInventoryFromServer();
		// The ushort lists go out as little-endian byte pairs. 1 becomes 1, 0, and 300, which is 1
		// × 256 + 44, becomes 44, 1; likewise 5 and 2 become 5, 0, 2, 0. Both RPCs carry the login
		// set on the Lobby component.
		inventory.SaveInventoryToServer(new List<ushort> { 1, 300 }, new List<ushort> { 5, 2 }, 100, 50, 1.5f, 2, 3, 42, "ID7");
		Assert.Equal(new[] { "NetworkView RPC GetLobbyInventory(-1, bob) -> Server",
			"NetworkView RPC SetLobbyInventory(-1, bob, [1, 0, 44, 1], [5, 0, 2, 0], 100, 50, 1.5, 2, 3, 42, ID7) -> Server" }, NetworkView.SentRPCs);
	}

	/// <summary>
	/// Opening and closing the coins panel is seen here as AddGoldPanel's scale moving between zero
	/// and one.
	/// </summary>
	[Fact]
	public void CoinsPanelAndOptionsToggles()
	{
		Frames(1);
		var panel = GameObject.Find("AddGoldPanel").transform;
		Assert.Equal(Vector3.zero, panel.localScale);
		Run("click Coins ShowCoinsPannel");
		Assert.Equal(Vector3.one, panel.localScale);
		Run("click Coins HideCoinsPannel");
		Assert.Equal(Vector3.zero, panel.localScale);

		// One click on each toggle turns sound off, which also sets the AudioListener volume to 0,
		// and turns shadows on. A second sound click sets the volume back to 1.
		Run("click SoundToggle OnPointerClick 0,0");
		Run("click ShadowsToggle OnPointerClick 0,0");
		Assert.Equal((false, 0f, true), (Options.SoundOn, AudioListener.volume, Options.ShadowsOn));
		Run("click SoundToggle OnPointerClick 0,0");
		Assert.Equal((true, 1f), (Options.SoundOn, AudioListener.volume));
	}

	/// <summary>
	/// The fifteen hits arrive in call order, one per call, with two exceptions: LogByGold also
	/// sends a NewEvent hit, and the second LogOpenShopAfterAD adds none. The OpenShop hit carries
	/// 3 after the 90 frames that follow LogStartAD.
	/// </summary>
	[Fact]
	public void GoldAnalyticsSendsEachHitTheFirstAndLastEventsAndMetrics()
	{
		Frames(2);
		var gold = GoldAnalytics.Instance;
		gold.LogByGold(100);
		gold.BySkin(50, "Pool");
		gold.RentWeapoon(8, "AKSU");
		gold.LogGetSilver(120, "Dusty");
		gold.LogByWeapoonSilver(900, "AK47");
		gold.LogOpenShop();
		gold.SendLastEvent();
		gold.LogStartAD();
		Frames(90);
		gold.LogOpenShopAfterAD();
		gold.LogOpenShopAfterAD();
		GameInfo.GoodsByed = 2;
		GameInfo.WatchedRewards = 6;
		gold.SendTotalByedGoods();
		gold.SendTotalWatchRewards();
		// SendLastEnd names a screen that depends on the state: the shop window while a shop
		// category is selected, the lobby panel once the category is None, and the video screen
		// once the shop and lobby objects are destroyed.
		gold.SendLastEnd("x");
		LobbyShop.ShopInterface.SelectedCategory = LobbyShopInterface.MyCategory.None;
		gold.SendLastEnd("x");
		UnityEngine.Object.DestroyImmediate(LobbyShop.Instance.gameObject);
		UnityEngine.Object.DestroyImmediate(PLobby.Instance.gameObject);
		gold.SendLastEnd("x");
		gold.SendFirstLaunchDate();
		Assert.Equal(new[] { "event Money/GoldGained/buy/100", "event Screen/NewEvent/GoldGained/1", "event Money/GoldSpend/skin_Pool/50",
			"event Money/GoldSpend/rent_AKSU/8", "event Money/SilverGained/map_Dusty/120", "event Money/SilverSpend/Weapoons_AK47/900",
			"event Screen/Shop//1", "event Screen/LastEvent/Shop/1", "event Reward/Start//1", "event Reward/OpenShop//3",
			"metric 2 = 2", "metric 5 = 6", "event Screen/LastEnd/ShopWindow/1", "event Screen/LastEnd/LobbyPanel/1",
			"event Screen/LastEnd/ShowVideoScreen/1" }.Select(h => "analytics " + h), Analytics.gua.Hits.Take(15));
		// The last hit is dimension 1 holding the first launch date, which on this fresh data
		// folder parses to today.
		Assert.Equal(DateTime.Now.Date, DateTime.Parse(Analytics.gua.Hits.Last().Replace("analytics dimension 1 = ", "")).Date);
	}

	[Fact]
	public void BillingListenerLogsTheStoresAnswers()
	{
		Frames(1);
		// Without billing support, init logs billingNotSupportedEvent. Once the listener object is
		// turned off, the same command prints nothing.
		Run("call GoogleIAB init some-key");
		Assert.Contains("billingNotSupportedEvent: ", Output.ToString());
		// Billing says supported only through this test's own call: it raises the plug-in's event itself.
		((Action)typeof(GoogleIABManager).GetField("billingSupportedEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))();
		Assert.EndsWith("billingSupportedEvent" + Environment.NewLine, Output.ToString());
		GameObject.Find("GoogleIABEventListener").SetActive(false);
		Assert.Empty(Run("call GoogleIAB init some-key"));
	}

	[Fact]
	public void RandomRoomsSortHighestPingFirstAndAfterNull()
	{
		var rooms = new List<RandomRoom> { new RandomRoom { Ping = 20 }, new RandomRoom { Ping = 80 }, new RandomRoom { Ping = 50 } };
		rooms.Sort();
		Assert.Equal(new[] { 80, 50, 20 }, rooms.Select(r => r.Ping));
		// Sort orders rooms by falling ping, and CompareTo(null) is positive, so a room sorts
		// after null.
		Assert.True(rooms[0].CompareTo(null) > 0);
	}

	/// <summary>
	/// 91 frames bring the fill to half and 90 more remove the Loading object, so the six seconds
	/// in the name span about 180 frames.
	/// </summary>
	[Fact]
	public void LoadingIndicatorFillsOverSixSecondsThenGoes()
	{
		var indicator = GameObject.Find("LoadingIndicator").GetComponent<UnityEngine.UI.Image>();
		Frames(91);
		Assert.Equal(0.5f, indicator.fillAmount, 3);
		Frames(90);
		Assert.Null(GameObject.Find("Loading"));
		Assert.DoesNotContain("LoadingIndicator", Run("show"));
	}

	/// <summary>
	/// Changing Experience and SilverCoins after StroeGameProgress leaves the Old values at 950 and
	/// 250, so the snapshot keeps the values from the moment of the call.
	/// </summary>
	[Fact]
	public void StroeGameProgressKeepsTheOldSnapshot()
	{
		Frames(2);
		GameInfo.Experience = 950;
		GameInfo.KillsTotal = 12;
		GameInfo.TotalRounds = 2;
		LobbyInventory.SilverCoins = 250;
		GameInfo.Instance.StroeGameProgress();
		GameInfo.Experience = 1200;
		LobbyInventory.SilverCoins = 400;
		Assert.Equal((950, 12, 2, 250), (GameInfo.OldExperience, GameInfo.OldKillsTotal, GameInfo.OldTotalRounds, LobbyInventory.OldSilverCoins));
	}

	/// <summary>
	/// LogKillMap also adds a NewEvent hit. SendLastEnd names LobbyStartRound while the team choice
	/// exists, LeedBoard once that is destroyed, and GameLevel once the leaderboard is gone too.
	/// </summary>
	[Fact]
	public void LevelAnalyticsSendsItsHitsAndTheLastEventsOnlyInTheMatch()
	{
		StartMatch("Dusty", "TDM");
		var level = LevelAnalytics.Instance;
		level.LogKillMap("Dusty", "AK47");
		level.LogHeadshootWeapoon("M14");
		level.LogGame2Min("Dusty", "TDM", 20);
		level.SendLastEvent();
		level.SendLastEnd();
		UnityEngine.Object.DestroyImmediate(ChooseComand.Instance.gameObject);
		level.SendLastEnd();
		UnityEngine.Object.DestroyImmediate(LeedBoard.Instance.gameObject);
		level.SendLastEnd();
		GameInfo.TotalRounds = 9;
		level.SendTotalRounds();
		var hits = new[] { "event Weapon/Kills_AK47/Dusty/1", "event Screen/NewEvent/Kills_Dusty/1", "event Weapon/Kills_M14/head/1",
			"event Map/Dusty_TDM/time2/20", "event Screen/LastEvent/Dusty_TDM/1", "event Screen/LastEnd/LobbyStartRound/1",
			"event Screen/LastEnd/LeedBoard/1", "event Screen/LastEnd/GameLevel/1", "metric 4 = 9" }.Select(h => "analytics " + h).ToList();
		Assert.Equal(hits, Analytics.gua.Hits);
		// After QuitGame, SendLastEvent and SendLastEnd add nothing, so the hit list stays as it
		// was.
		GameInfo.Instance.QuitGame();
		level.SendLastEvent();
		level.SendLastEnd();
		Assert.Equal(hits, Analytics.gua.Hits);
	}

	[Fact]
	public void LeavingTheMatchResetsItAndGoesBackToTheLobby()
	{
		StartMatch("Dusty", "TDM");
		// CriticalQuitGame resets the match values without any frame passing: the timer goes to
		// 7:00, both respawn counts to 21 and AK47 ammo to 20. It also hides and leaves the room,
		// sets RestartLevel, and returns to scene 0 in the ConnectingRoom state.
		Timer.Instance.Minutes = 3;
		TeamRespawn.Instance.RespawnTerror = 5;
		LobbyInventory.AK47Shop.Ammo = 2;
		var room = PhotonNetwork.room;
		room.visible = true;
		GameInfo.Instance.CriticalQuitGame();
		Assert.False(room.visible || PhotonNetwork.inRoom);
		Assert.Equal((7, 0, 21, 21, 20), (Timer.Instance.Minutes, Timer.Instance.Seconds, TeamRespawn.Instance.RespawnTerror, TeamRespawn.Instance.RespawnContra, (int)LobbyInventory.AK47Shop.Ammo));
		Assert.True(GameInfo.RestartLevel);
		Assert.Equal((0, PLobbyState.ConnectingRoom), (Application.loadedLevel, PLobby.MyLoobyState));

		StartMatch("Dusty", "TDM");
		// The room is left between pause and resume. After resuming, scene 1 is still loaded 29
		// frames later, and scene 0 is back two frames after that with the terror respawn count at
		// 30.
		Run("pause");
		PhotonNetwork.LeaveRoom();
		Run("resume");
		Frames(29);
		Assert.Equal(1, Application.loadedLevel);
		Frames(2);
		Assert.Equal((0, 30), (Application.loadedLevel, TeamRespawn.Instance.RespawnTerror));

		StartMatch("Dusty", "TDM");
		// Clearing the hits first leaves only what quit sends: LastEnd and LastEvent for
		// LobbyStartRound, then a LastEvent with an empty name.
		Analytics.gua.Hits.Clear();
		Run("quit");
		Assert.Equal(new[] { "LastEnd/LobbyStartRound", "LastEvent/LobbyStartRound", "LastEvent/" }.Select(h => "analytics event Screen/" + h + "/1"), Analytics.gua.Hits);
	}
}
