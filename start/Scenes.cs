// The game's two scenes, built in code with the objects and inspector values Unity's scene files would hold
// (scenes and prefabs are not written as files here). The start and the tests register them with Register().
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>The map server's base URL (ends in "/"): a file URL to the maps/ folder beside the program. LogIn.MapsURL is set from it.</summary>
	public static string MapsURL = new Uri(Path.Combine(AppContext.BaseDirectory, "maps") + Path.DirectorySeparatorChar).AbsoluteUri;

	/// <summary>The port the lobby server stand-in listens on at 127.0.0.1 (set by Program.Boot); the ListServer rows point at it.</summary>
	public static int LobbyPort;

	/// <summary>Registers scene 0 (the lobby) and scene 1 (the match level) with the engine stand-in.</summary>
	public static void Register()
	{
		Host.RegisterScene(0, "Lobby", BuildLobby);
		Host.RegisterScene(1, "Level", BuildLevel);
	}

	// ---- Small builder helpers shared by the scene builders ----

	/// <summary>A new scene object, under parent when given, tagged when given.</summary>
	static GameObject Make(string name, GameObject parent = null, string tag = null)
	{
		var go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent.transform);
		if (tag != null)
			go.tag = tag;
		return go;
	}

	/// <summary>A new scene object holding a T; returns the T.</summary>
	static T Make<T>(string name, GameObject parent = null, string tag = null) where T : Component
	{
		return Make(name, parent, tag).AddComponent<T>();
	}

	/// <summary>A prefab (an asset: no lifecycle, unseen by Find); children and components may be added after.</summary>
	static GameObject MakePrefab(string name)
	{
		return Host.Prefab(new GameObject(name));
	}

	static T Add<T>(GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}

	/// <summary>A Text object showing text.</summary>
	static Text MakeText(string name, GameObject parent, string text = "")
	{
		var t = Make<Text>(name, parent);
		t.text = text;
		return t;
	}

	/// <summary>
	/// Fills c's public GameObject and Component fields that are still unset (all of them, or only those named) with a
	/// new child object named after the field, holding a component of the field's type; under parent (default c's object).
	/// </summary>
	static void Wire(Component c, GameObject parent = null, params string[] only)
	{
		foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			if (only.Length > 0 && Array.IndexOf(only, f.Name) < 0 || (bool)(f.GetValue(c) as UnityEngine.Object))
				continue;
			if (f.FieldType == typeof(GameObject))
				f.SetValue(c, Make(f.Name, parent ?? c.gameObject));
			else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract)
				f.SetValue(c, Make(f.Name, parent ?? c.gameObject).AddComponent(f.FieldType));
		}
	}

	/// <summary>Fills each of target's unset public fields of type T (Sprite, Material, AudioClip…) with a new T named after the field.</summary>
	static void Named<T>(object target) where T : UnityEngine.Object, new()
	{
		foreach (var f in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (f.FieldType == typeof(T) && !(f.GetValue(target) as UnityEngine.Object))
				f.SetValue(target, new T { name = f.Name });
	}

	/// <summary>Hidden the way the lobby hides its panels: scaled to 0.</summary>
	static GameObject Hidden(GameObject go)
	{
		go.transform.localScale = Vector3.zero;
		return go;
	}

	// ---- Scene 0, the lobby ----

	/// <summary>The map server's folders (stubs/maps/10xMaps), the maps LogIn downloads on the first run.</summary>
	static readonly string[] MapNames = { "2Castles", "2Towers", "Assault", "Bunker", "Cemetery", "Dusty", "Garden", "Office", "Oman", "Subzero", "TheBridge", "Zero", "ZombieBridge" };

	/// <summary>Scene 0, the lobby: GameInit with its kept prefabs, the lobby panels, the map and room browsers, inventory, options, shop, lobby server rows.</summary>
	static void BuildLobby()
	{
		// GameInit's prefabs: GameInfo (kept across scenes, with the Photon connection, the ad flags and gold analytics) and PShop.
		// Advertiser and GoldAnalytics ride on the kept GameInfo, so scene 1 reaches them by Instance: scene 1 adds none of its own.
		var info = MakePrefab("GameInfo");
		var gameInfo = Add<GameInfo>(info);
		gameInfo.LevelName = "Level";
		Named<Material>(gameInfo);
		Named<Sprite>(gameInfo);
		Add<vp_MPConnection>(info);
		Add<Advertiser>(info);
		Add<GoldAnalytics>(info);
		var pshop = MakePrefab("PShop");
		Add<PShop>(pshop);
		var init = Make<GameInit>("GameInit");
		init.GameInfoGO = info;
		init.PshopGO = pshop;

		var canvas = Make<Canvas>("Canvas").gameObject;
		var lobby = Make<PLobby>("PLobby", canvas);
		Wire(lobby, null, "LoadingPanel", "ConnectingPanel", "ServersOrStorePanel", "BackButton", "AlertPanel");
		lobby.AlertText = MakeText("AlertText", lobby.AlertPanel);
		lobby.ConnectingPanel.SetActive(false);
		lobby.BackButton.SetActive(false);
		lobby.AlertPanel.SetActive(false);

		var main = Make<MainPanel>("MainPanel", canvas);
		Wire(main, null, "StatisticPanel");
		Wire(main, main.StatisticPanel, "StatisticLevelAndGradeText", "StatisticNumSilverPlayerText", "StatisticNumGoldPlayerText",
			"StatisticXPPlayerText", "StatisticKillsText", "StatisticHeadShotsText", "StatisticDeathsText", "StatisticTotalGamesText", "PlayerRank2");
		Wire(main);
		Make<Image>("GoldPlayerImage", main.gameObject);

		var maps = Make<MapBrowser>("MapBrowser", canvas);
		Wire(maps, null, "GameModeText", "NameMapText", "MaxPlayersText", "NameRoomText", "PasswordText", "MapImage", "NoRotation");
		Make<RoomsBrowser>("RoomsBrowser", canvas);
		var login = Make<LogIn>("LogIn");
		login.MapsURL = MapsURL;
		login.MapNames = MapNames;

		var options = Make<Options>("OptionsPanel", canvas);
		options.OptionsButton = Make("OptionsButton", canvas);
		Make<SoundToggle>("SoundToggle", options.gameObject);
		Make<ShadowsToggle>("ShadowsToggle", options.gameObject);

		var shop = Make<LobbyShop>("LobbyShop", canvas);
		shop.GetMoreCoinsWindow = Hidden(Make("GetMoreCoinsWindow", shop.gameObject));
		shop.PlayerMesh = Make<SkinnedMeshRenderer>("LobbyPlayer");
		Make<Coins>("Coins", canvas);
		Make("AddGoldPanel", canvas);

		var inventory = Make<LobbyInventory>("Lobby", null, "Lobby");
		Add<Lobby>(inventory.gameObject);
		Make<PreLobbyInit>("PreLobbyInit");
		var rows = Make("LobbyPanel", canvas);
		for (int i = 1; i <= 2; i++)
		{
			var row = Make<ListServer>("Server" + i, rows);
			row.ServerIP = "127.0.0.1";
			row.LobbyPort = LobbyPort;
			row.ServerPing = MakeText("ServerPing", row.gameObject, "-");
		}
		Make<NetworkView>("Network", null, "Network");

		var loading = Make<Loading>("Loading", canvas);
		Make<Image>("LoadingIndicator", loading.gameObject).fillAmount = 0;
		Make<GoogleIABEventListener>("GoogleIABEventListener");
	}

	// ---- Scene 1, the match level ----

	/// <summary>SpawnDirector's spawn group fields, one a map (a group each, with points tagged Red, Blue and Gray).</summary>
	static readonly string[] SpawnGroups = { "SpawnDusty", "SpawnOman", "SpawnSubZero", "SpawnZero", "Spawn2Towers", "SpawnGarden",
		"Spawn2Castles", "SpawnBunker", "SpawnLand", "SpawnAssault", "SpawnZombieBridge", "SpawnTheBridge", "SpawnCemetery" };

	/// <summary>Scene 1, the match level: ground, spawns, the player prefabs, the HUD and the match's singletons.</summary>
	static void BuildLevel()
	{
		// The voxel ground: eight chunks along x by five along z (x -64..64, z -40..40, so it holds every creature
		// spawned within 20 of a spawn point; Land's middle chunk, Chunk20, starts at x 0, z -8), four voxels deep, top
		// at y 0. The Engine is made first, so each Chunk finds it in its Awake.
		var engine = Make<Engine>("Engine", null, "Engine");
		var inventory = Add<Inventory>(engine.gameObject);
		for (int i = 0; i < 40; i++)
		{
			var chunk = Make<Chunk>("Chunk" + i, engine.gameObject);
			chunk.transform.position = new Vector3(16 * (i % 8) - 64, -4, 16 * (i / 8) - 40);
			chunk.gameObject.layer = LayerMask.NameToLayer("Chunk");
			for (int x = 0; x < 16; x++)
				for (int y = 0; y < 4; y++)
					for (int z = 0; z < 16; z++)
						chunk.SetVoxel(x, y, z, 1);
			var ground = Add<BoxCollider>(chunk.gameObject);
			ground.center = new Vector3(8, 2, 8);
			ground.size = new Vector3(16, 4, 16);
		}

		// The HUD.
		var ui = Make<GameUI>("GameUI");
		Add<Canvas>(ui.gameObject);
		Wire(ui, null, "DeathPanelGO", "RedPanelGO", "KillerPanel", "TimePanelGO", "TeamPanelGO", "SniperCrossGO");
		ui.KillerWindow = Hidden(Make("KillerWindow", ui.KillerPanel));
		foreach (var panel in new[] { ui.DeathPanelGO, ui.RedPanelGO, ui.KillerPanel, ui.KillerWindow, ui.SniperCrossGO })
			Add<Image>(panel);
		var health = Make("HealthPanel", ui.gameObject);
		ui.HealthText = MakeText("HealthText", health, "100");
		ui.NotNeedOnKill = new[] { health, Make<Image>("Crosshair", ui.gameObject).gameObject };
		ui.DeadTimer = MakeText("DeadTimer", ui.DeathPanelGO);
		ui.DeadTimer2 = MakeText("DeadTimer2", ui.KillerPanel);
		Wire(ui, ui.KillerWindow, "KillerNameText", "KilledGunText", "KilledDamageText", "KillerWeapoonImage");
		Wire(ui, null, "ZombieSpawnCountDown");
		foreach (var panel in new[] { ui.DeathPanelGO, ui.RedPanelGO, ui.TimePanelGO, ui.TeamPanelGO, ui.SniperCrossGO, ui.ZombieSpawnCountDown.gameObject })
			panel.SetActive(false);
		inventory.DeathPanel = ui.DeathPanelGO;

		Make<Timer>("Timer").TimerText = MakeText("TimerText", ui.TimePanelGO, "7:00");
		var respawn = Make<TeamRespawn>("TeamRespawn");
		respawn.RespawnTerrorText = MakeText("RespawnTerrorText", ui.TeamPanelGO, "21");
		respawn.RespawnContraText = MakeText("RespawnContraText", ui.TeamPanelGO, "21");
		var wave = Make<ZombieWave>("ZombieWave", ui.gameObject);
		wave.ZombieCountText = MakeText("ZombieCountText", wave.gameObject, "0");
		var shop = Make<Shop>("Shop", ui.gameObject);
		shop.FlyModeText = MakeText("FlyModeText", shop.gameObject);
		shop.GrenadePriceText = MakeText("GrenadePriceText", shop.gameObject);
		BuildInventory(ui.gameObject);

		var choose = Make<ChooseComand>("ChooseComand", ui.gameObject);
		MakeText("Text", Make<Image>("TerrorButton", choose.gameObject).gameObject, "TERROR");
		MakeText("Text", Make<Image>("ContraButton", choose.gameObject).gameObject, "CONTRA");
		Make<LeedBoard>("LeedBoard");
		var teamWin = Make<TeamWin>("TeamWin");
		teamWin.TeamWinCanv = Add<Canvas>(teamWin.gameObject);
		Wire(Make<Achivments>("Achivments", ui.gameObject));
		Make<LevelAnalytics>("LevelAnalytics");
		var audio = Make<PlayerAudio>("PlayerAudio");
		Wire(audio);
		Named<AudioClip>(audio);
		audio.Footsteps = Clips("Footstep", 3);

		var network = Make<PhotonView>("Photon").gameObject;
		Add<PhotonServer>(network);
		Add<PhotonClient>(network);

		var uiInit = Make<UIInit>("UIInit");
		Add<Canvas>(uiInit.gameObject);
		uiInit.PlayerUIPrefab = PlayerUIPrefab();

		// The kill zone: a box beside the east end of the ground (x 64..80).
		var kill = Make<DamageBox>("DamageBox");
		kill.transform.position = new Vector3(72, 0, 0);
		Add<BoxCollider>(kill.gameObject).size = new Vector3(16, 8, 16);

		// The spawns: a group a map, each with five points a team tag (Red west, Blue east, Gray across the middle)
		// 0.1 above the ground; SpawnDirector.Awake turns on the map's group.
		var director = Make<SpawnDirector>("SpawnDirector");
		foreach (string group in SpawnGroups)
		{
			var g = Make(group, director.gameObject);
			typeof(SpawnDirector).GetField(group).SetValue(director, g);
			for (int p = 0; p < 5; p++)
			{
				SpawnPoint(g, "Red", new Vector3(-40, 0.1f, 3 * p - 6), 90);
				SpawnPoint(g, "Blue", new Vector3(40, 0.1f, 3 * p - 6), -90);
				SpawnPoint(g, "Gray", new Vector3(10 * p - 20, 0.1f, 4 - 2 * p), 180);
			}
		}
		director.CameraSpawn1 = Make("CameraSpawn1");
		director.CameraSpawn1.transform.position = new Vector3(0, 20, -30);
		director.CameraSpawn2 = Make("CameraSpawn2");
		director.CameraSpawn2.transform.position = new Vector3(0, 20, 30);
		director.CameraSpawn2.transform.rotation = Quaternion.Euler(0, 180, 0);
		director.Sun = Make<MeshRenderer>("Sun");
		director.Sun.sharedMaterial = new Material { name = "Sun", mainTexture = new Texture { name = "Sun" } };
		director.Moon = new Texture { name = "Moon" };
		director.EmptyCameraGOPrefab = MakePrefab("EmptyCameraGO");
		Add<EmptyCameraLook>(director.EmptyCameraGOPrefab);
		MainCamera(director.EmptyCameraGOPrefab);
		director.LocalPlayerPrefab = LocalPlayerPrefab();
		director.RemotePlayerPrefab = RemotePlayerPrefab();

		BuildCreatures();
	}

	/// <summary>A camera tagged MainCamera with the jump Animator FPSInputController triggers (resting in "MainIdle 0"). The
	/// level has one at a time: the idle or death camera (EmptyCameraGO), else the local player's own.</summary>
	static Camera MainCamera(GameObject go)
	{
		go.tag = "MainCamera";
		Add<Animator>(go).defaultState = "MainIdle 0";
		return Add<Camera>(go);
	}

	static void SpawnPoint(GameObject group, string tag, Vector3 position, float yaw)
	{
		var point = Make(tag + "Spawn", group, tag);
		point.transform.position = position;
		point.transform.rotation = Quaternion.Euler(0, yaw, 0);
	}

	static AudioClip[] Clips(string name, int n)
	{
		var clips = new AudioClip[n];
		for (int i = 0; i < n; i++)
			clips[i] = new AudioClip { name = name + (i + 1) };
		return clips;
	}

	/// <summary>A plain prefab (a hit effect, a thrown object), with a Rigidbody when thrown.</summary>
	static GameObject Effect(string name, bool thrown = false)
	{
		var go = MakePrefab(name);
		if (thrown)
			Add<Rigidbody>(go);
		return go;
	}

	/// <summary>NewInventory: four slots, the first two holding an item (its quantity on a Text), and two crafts.</summary>
	static void BuildInventory(GameObject parent)
	{
		var inv = Make<NewInventory>("NewInventory", parent);
		for (int s = 0; s < 4; s++)
		{
			var slot = Make<Slot>("Slot" + s, inv.gameObject);
			Add<Image>(slot.gameObject);
			if (s >= 2)
				continue;
			var item = Make<Item>("Item" + s, slot.gameObject);
			Add<Image>(item.gameObject);
			Add<DragHandler>(item.gameObject);
			item.NumberItem = (ushort)(s + 1);
			item.QuantityOfItem = (ushort)(3 - 2 * s);
			MakeText("Quantity", item.gameObject);
			inv.Items.Add(item);
		}
		for (int c = 0; c < 2; c++)
		{
			var craft = Make<ItemToCraft>("Craft" + c, inv.gameObject);
			craft.NumItem = (ushort)(c + 1);
			craft.QuantityOfItem = (ushort)(2 + 2 * c);
			MakeText("Name", craft.gameObject, "Craft" + c);
			inv.ItemsToCraft.Add(craft);
		}
	}

	/// <summary>The player's touch UI (UIInit.PlayerUIPrefab): the look panel, the reload button with its clip text and
	/// icons (found by name), the zoom button.</summary>
	static GameObject PlayerUIPrefab()
	{
		var touch = MakePrefab("PlayerUI");
		var look = Make<RotationPanel>("RotationPanel", touch);
		look.sensX = look.sensY = 0.3f;
		var reload = Make<Image>("ReloadButton", touch).gameObject;
		Add<ReloadButton>(reload);
		MakeText("ClipCountText", reload);
		foreach (string icon in new[] { "RifleClipImage", "ShotgunClipImage", "PistolClipImage", "M79ClipImage" })
			Make<Image>(icon, reload);
		var zoom = Make<Image>("ZoomButton", touch).gameObject;
		var zb = Add<ZoomButton>(zoom);
		zb.ZoomPositionM4Mod = new Vector3(0, -0.1f, 0.2f);
		zb.ZoomPositionMP5Mod = new Vector3(0, -0.08f, 0.15f);
		zb.ZoomPositionAK47Mod = new Vector3(0, -0.12f, 0.2f);
		return touch;
	}

	/// <summary>The local player: controller, motor, UFPS parts, its main camera and weapon camera, the weapon rig with every
	/// weapon (the rifle in hand; the sniper with three scope-hidden parts, the SWD with two).</summary>
	static GameObject LocalPlayerPrefab()
	{
		var player = MakePrefab("LocalPlayer");
		player.tag = "Player";
		var control = Add<PlayerControl>(player);
		Add<FPSInputController>(player);
		Add<CharacterController>(player);
		Add<vp_FPController>(player);
		Add<vp_FPInputMobile>(player);
		Add<vp_FPPlayerEventHandler>(player);
		Add<Unit>(player).type = Unit.UnitType.Man;
		Add<AudioSource>(player);
		var view = MainCamera(Make("Main Camera", player));
		control.WeapoonCamera = Make<Camera>("WeapoonCamera", view.gameObject);
		control.WeapoonCamera.fieldOfView = 50;
		var rig = Make<PlayerAnimation>("Weapons", control.WeapoonCamera.gameObject);
		Add<Animator>(rig.gameObject).defaultState = "Idle";
		rig.Bang = Effect("Bang");
		Wire(rig);
		foreach (var f in typeof(PlayerAnimation).GetFields())
			if (f.FieldType == typeof(GameObject) && f.Name != "Bang" && f.Name != "RifleGO")
				((GameObject)f.GetValue(rig)).SetActive(false);
		foreach (string part in new[] { "SniperBody", "SniperScope", "SniperHands" })
			Make(part, rig.SniperGO);
		foreach (string part in new[] { "SWDBody", "SWDHands" })
			Make(part, rig.SWDGO);
		view.transform.localPosition = new Vector3(0, 0.8f, 0);
		return player;
	}

	/// <summary>Another player's avatar: AvatarAnim and Unit, a 1×2×1 body box like the local player's CharacterController (so
	/// creatures find it), the model (Animator, skinned mesh, ragdoll bodies with colliders off), the name canvas, footstep
	/// and zombie sounds, the bang and the thrown objects.</summary>
	static GameObject RemotePlayerPrefab()
	{
		var remote = MakePrefab("RemotePlayer");
		var avatar = Add<AvatarAnim>(remote);
		var unit = Add<Unit>(remote);
		unit.type = Unit.UnitType.Man;
		unit.Life = 100;
		Add<BoxCollider>(remote).size = new Vector3(1, 2, 1);
		Add<AudioSource>(remote);
		var model = Make<Animator>("Model", remote);
		model.defaultState = "Idle";
		avatar.PlayerMesh = Make<SkinnedMeshRenderer>("Body", model.gameObject);
		foreach (string bone in new[] { "Hips", "Chest", "Head" })
		{
			var body = Make<Rigidbody>(bone, model.gameObject);
			body.isKinematic = true;
			Add<BoxCollider>(body.gameObject).enabled = false;
		}
		avatar.NamePlayerCanvas = Make<Canvas>("NameCanvas", remote).gameObject;
		avatar.NamePlayerText = MakeText("NameText", avatar.NamePlayerCanvas);
		avatar.ZombieHitAS = Make<AudioSource>("ZombieAudio", remote);
		avatar.Footsteps = Clips("Footstep", 3);
		avatar.ZombieSND = Clips("ZombieSound", 3);
		Named<Material>(avatar);
		avatar.Treshold = 10;
		avatar.SmallBang = unit.SmallBang = Effect("SmallBang");
		avatar.Grenade = Effect("Grenade", true);
		avatar.Rocket = Effect("Rocket", true);
		avatar.GobGO = Effect("Gob", true);
		return remote;
	}

	// ---- Scene 1's creatures ----

	/// <summary>The creatures' effect prefabs: the hit bang and the two dust particles.</summary>
	static GameObject smallBang, dustParticle, deathDustParticle;

	/// <summary>
	/// ToD and the NetworkSpawner with its creatures in CreatureChance's order: 0 wolf (AI_wolf sends its moves as
	/// type 0), 1 deer, 2 zombie, 3 bear (AI_wolf that also eats wolves); AwalNetworkCreatures holds the network
	/// prefab of each, made on the other clients from the master's messages.
	/// </summary>
	static void BuildCreatures()
	{
		smallBang = Effect("CreatureBang");
		dustParticle = Effect("DustParticle");
		deathDustParticle = Effect("DeathDustParticle");
		Make<ToD>("ToD");
		var spawner = Make<NetworkSpawner>("NetworkSpawner");
		spawner.CreatureChance = new[] { 20, 10, 10, 3 };

		var wolf = Add<AI_wolf>(Wild("Wolf", Unit.UnitType.Wolf, 100).gameObject);
		Hunter(wolf, 10, Unit.UnitType.Man, Unit.UnitType.Deer);
		var deer = Add<AI_deer>(Wild("Deer", Unit.UnitType.Deer, 50).gameObject);
		deer.viewRange = 20;
		deer.rotationSpeed = 2;
		var zombie = Add<AI_zombie>(Wild("Zombie", Unit.UnitType.Zombie, 200).gameObject);
		zombie.viewRange = 40;
		// It walks at 3 and stops within 3; its attack's 1-unit sphere cast misses a player it starts touching.
		zombie.GetComponent<CharacterMotor>().speed = 3;
		zombie.attackDistance = 3;
		// AI_zombie turns rotationSpeed * deltaTime degrees (60) once every 0.4 s.
		zombie.rotationSpeed = 1800;
		var bear = Add<AI_wolf>(Wild("Bear", Unit.UnitType.Bear, 300).gameObject);
		Hunter(bear, 30, Unit.UnitType.Man, Unit.UnitType.Deer, Unit.UnitType.Wolf);
		spawner.AwalCreatures = new[] { wolf.gameObject, deer.gameObject, zombie.gameObject, bear.gameObject };

		spawner.AwalNetworkCreatures = new[] { Remote("WolfNet", Unit.UnitType.Wolf, 100), Remote("DeerNet", Unit.UnitType.Deer, 50),
			Remote("ZombieNet", Unit.UnitType.Zombie, 200), Remote("BearNet", Unit.UnitType.Bear, 300) };
	}

	/// <summary>A wolf-like hunter: searches 30 around, chases within 80 (gives up past 50), bites within 2.</summary>
	static void Hunter(AI_wolf ai, float damage, params Unit.UnitType[] food)
	{
		ai.food = new List<Unit.UnitType>(food);
		ai.viewRange = 80;
		ai.FieldOfView = 30;
		ai.attackDistance = 2;
		ai.attackDamage = damage;
		ai.rotationSpeed = 5;
		ai.PositionTreshold = 0.5f;
		ai.RotationTreshold = 5;
	}

	/// <summary>
	/// A creature prefab tagged Creature, in the child order Unit reads: 0 the model (its Animator, the mesh, the ragdoll
	/// bones with their colliders off), 1 hit particles, 2 death particles, 3 the Dust; Unit and AnimationController on it.
	/// </summary>
	static Unit Creature(string name, Unit.UnitType type, float life)
	{
		var go = MakePrefab(name);
		go.tag = "Creature";
		var model = Make("Model", go);
		Add<Animator>(model).defaultState = "Idle";
		Add<SkinnedMeshRenderer>(Make("Mesh", model)).sharedMaterial = new Material { name = name };
		foreach (var bone in new[] { "Hips", "Head" })
		{
			var b = Make(bone, model);
			b.transform.localPosition = new Vector3(0, bone == "Hips" ? 0.8f : 1.5f, 0);
			Add<Rigidbody>(b);
			Add<BoxCollider>(b).enabled = false;
		}
		Add<ParticleSystem>(Make("HitParticles", go));
		Add<ParticleSystem>(Make("DeathParticles", go));
		var dust = Make<Dust>("Dust", go);
		dust.Dust1 = new[] { dustParticle };
		dust.DeathDust = new[] { deathDustParticle };
		var unit = Add<Unit>(go);
		unit.type = type;
		unit.maxHp = unit.Life = life;
		unit.SmallBang = smallBang;
		Add<AnimationController>(go);
		return unit;
	}

	/// <summary>The master's creature: walks with FPSInputController and CharacterMotor, a CharacterController body and
	/// the BoxCollider a corpse keeps (off while alive).</summary>
	static Unit Wild(string name, Unit.UnitType type, float life)
	{
		var unit = Creature(name, type, life);
		Add<FPSInputController>(unit.gameObject);
		Add<CharacterController>(unit.gameObject);
		var box = Add<BoxCollider>(unit.gameObject);
		box.center = new Vector3(0, 0.5f, 0);
		box.size = new Vector3(1, 1, 2);
		box.enabled = false;
		return unit;
	}

	/// <summary>The network creature: BotAnim follows the positions received; footsteps on its AudioSource, zombie sounds,
	/// its name canvas (child 4).</summary>
	static GameObject Remote(string name, Unit.UnitType type, float life)
	{
		var unit = Creature(name, type, life);
		var go = unit.gameObject;
		var bot = Add<BotAnim>(go);
		Add<AudioSource>(go);
		bot.PlayerMesh = go.transform.GetChild(0).GetChild(0).GetComponent<SkinnedMeshRenderer>();
		bot.ZombieM = new Material { name = "ZombieM" };
		bot.NamePlayerCanvas = Make("NameCanvas", go);
		bot.NamePlayerText = MakeText("NameText", bot.NamePlayerCanvas);
		bot.ZombieHitAS = Add<AudioSource>(Make("ZombieSounds", go));
		bot.Footsteps = Clips("Step", 2);
		bot.ZombieSND = Clips("Growl", 3);
		bot.SmallBang = unit.SmallBang;
		bot.Treshold = 10;
		return go;
	}
}
