/*
 * Plays scene 1 entered from the lobby. Each test starts a match with StartMatch and spawns the
 * local player through the team choice or SpawnPlayer. It then drives play with direct calls, the
 * start's click and call commands, remote RPCs fed to PhotonNetwork.ReceiveRPC, and frames. The
 * local player has ID 1 and is master unless a test makes remote player 2 master; after that,
 * spawns and respawns wait for that player's ReceiveSpawnPlayer. Checks read HUD texts and
 * objects, PlayerControl's state, and the RPC strings PhotonNetwork records as sent.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The match, through scene 1 as the start builds it, entered from the lobby.</summary>
public class MatchTests : GameTest
{
	/// <summary>Enters the match as Ann and picks the team on the team choice; the master's answer spawns the player.</summary>
	PlayerControl Spawn(string map, string mode, string team = "Terror")
	{
		StartMatch(map, mode);
		GameInfo.PlayerName = "Ann";
		Run("click ChooseComand ChooseTeam " + team);
		Frames(1);
		return PlayerControl.Instance;
	}

	/// <summary>Remote player id joins with its first message, CreatePlayer.</summary>
	static void Remote(int id, string name, Vector3 at)
	{
		// The arguments follow the layout the local player uses in its own ReceiveCreatePlayer:
		// sender, name, team Contra, animation Idle, experience 950, position, identity rotation,
		// two false flags and 0.
		PhotonNetwork.ReceiveRPC(id, "ReceiveCreatePlayer", id, name, "Contra", "Idle", 950, at, Quaternion.identity, false, false, 0);
	}

	/// <summary>Bob (player 2, 950 XP) hits the local player (ID 1).</summary>
	static void Hit(float damage, string weapon = "M14", bool headshot = false)
	{
		// The target is the string "1", the local player's ID, followed by the victim's name, the
		// damage, the weapon and the headshot flag. This is the same layout as the suicide RPC the
		// local player sends.
		PhotonNetwork.ReceiveRPC(2, "ReceiveDamageToEnemy", 2, "Bob", "Contra", 950, "1", "Ann", damage, weapon, headshot);
	}

	static bool Sent(string rpc) => PhotonNetwork.SentRPCs.Contains(rpc);

	/// <summary>
	/// Ammo, TotalAmmo and MaxAmmo joined by slashes, for example "20/60/20" after LoadAmmo on the
	/// rifle.
	/// </summary>
	static string Clip(PlayerControl p) => p.Ammo + "/" + p.TotalAmmo + "/" + p.MaxAmmo;

	/// <summary>Switches from one weapon to another with the start's call command, as the first-person kit turns their objects on and off.</summary>
	PlayerAnimation Hold(string weapon, string from = "RifleGO")
	{
		// PlayerAnimation.Instance is returned so tests can reach the weapon objects, such as
		// RifleModGO and SniperGO.
		Run("call " + from + " SetActive false");
		Run("call " + weapon + " SetActive true");
		return PlayerAnimation.Instance;
	}

	/// <summary>
	/// As master, the team choice sends ReceiveCheckSpawnPlayer to the master client and
	/// ReceiveSpawnPlayer to all, and the player exists right after the click with no frame passed.
	/// The audio volume stays at 0 until then, and the team panel shrinks to zero.
	/// </summary>
	[Fact]
	public void LevelStartTurnsOnTheMapsSpawnsAndTheTeamChoiceSpawnsThePlayer()
	{
		StartMatch("Dusty", "TDM");
		var director = SpawnDirector.Instance;
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(director.SpawnDusty.activeSelf);
		Assert.False(director.SpawnZero.activeSelf || director.SpawnLand.activeSelf);
		Assert.False(director.EmptyCameraGO.GetComponent<EmptyCameraLook>().LookTo);
		Assert.Equal(0, AudioListener.volume);
		Assert.NotSame(director.Moon, director.Sun.sharedMaterial.mainTexture);
		Assert.False(PlayerControl.Instance);

		Run("click ChooseComand ChooseTeam Contra");
		Assert.True(Sent("RPC ReceiveCheckSpawnPlayer(1) -> MasterClient") && Sent("RPC ReceiveSpawnPlayer(1, 1) -> All"));
		Assert.True(PlayerControl.Instance);
		Assert.Equal("Contra", GameInfo.PlayerID);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(Vector3.zero, ChooseComand.Instance.transform.localScale);
	}

	/// <summary>
	/// The map "Office" gets Zero's spawns, and exactly one of the director's first thirteen
	/// children is active. Infection sets the sun's texture to the Moon.
	/// </summary>
	[Fact]
	public void AnUnknownMapFallsBackToZeroAndInfectionShowsTheMoon()
	{
		StartMatch("Office", "Infection");
		var director = SpawnDirector.Instance;
		Assert.True(director.SpawnZero.activeSelf);
		Assert.Equal(1, Enumerable.Range(0, 13).Count(i => director.transform.GetChild(i).gameObject.activeSelf));
		Assert.Same(director.Moon, director.Sun.sharedMaterial.mainTexture);
	}

	[Fact]
	public void SpawnPlayerMakesThePlayerItsUiAndTheHud()
	{
		// A map with a single Blue point left: the player spawns on it.
		StartMatch("Dusty", "TDM");
		// Four calls turn off four Blue points. SpawnPoints then holds a single point, and the
		// player stands on it.
		for (int i = 0; i < 4; i++)
			Run("call BlueSpawn SetActive false");
		GameInfo.PlayerName = "Ann";
		Run("click ChooseComand ChooseTeam Contra");
		Frames(1);
		var player = PlayerControl.Instance;
		Assert.Equal(SpawnDirector.Instance.SpawnPoints.Single().transform.position, player.transform.position);
		Assert.All(SpawnDirector.Instance.SpawnPoints, p => Assert.Equal("Blue", p.tag));
		Assert.False(SpawnDirector.Instance.EmptyCameraGO);
		Assert.Same(UIInit.Instance.transform, UIInit.Instance.NewUI.transform.parent);
		Assert.Same(player.transform, UIInit.Instance.NewUI.GetComponentInChildren<RotationPanel>().player);
		Assert.Contains("Ann", LeedBoard.Instance.Players);
		// The new HUD shows the first item's count as 3, the second craft item in red and the
		// grenade priced at 10.
		Assert.Equal("3", NewInventory.Instance.Items[0].GetComponentInChildren<Text>().text);
		Assert.Equal(Color.red, NewInventory.Instance.ItemsToCraft[1].GetComponentInChildren<Text>().color);
		Assert.True(GameUI.Instance.NotNeedOnKill.All(go => go.activeSelf));
		Assert.Equal("10", Shop.Instance.GrenadePriceText.text);
		Assert.False(Achivments.Instance.AchivmentGO.activeSelf);
		Assert.False(GameUI.Instance.TimePanelGO.activeSelf || GameUI.Instance.TeamPanelGO.activeSelf);
		// A ZombieSpawnCountDown turned on by hand in TDM is hidden again within 61 frames.
		GameUI.Instance.ZombieSpawnCountDown.gameObject.SetActive(true);
		Frames(61);
		Assert.False(GameUI.Instance.ZombieSpawnCountDown.gameObject.activeSelf);
	}

	/// <summary>
	/// The team picked is not always the team played. In DM a Terror pick plays as Contra on Gray
	/// points, and in TDM it stays Terror on Red. In Invasion, Terror uses Blue points and Contra
	/// uses Red.
	/// </summary>
	[Theory]
	[InlineData("Garden", "DM", "Terror", "Contra", "Gray")]
	[InlineData("Dusty", "TDM", "Terror", "Terror", "Red")]
	[InlineData("Assault", "Invasion", "Terror", "Terror", "Blue")]
	[InlineData("Assault", "Invasion", "Contra", "Contra", "Red")]
	public void EachModeAndTeamSpawnsOnItsPoints(string map, string mode, string team, string playsAs, string tag)
	{
		var player = Spawn(map, mode, team);
		Assert.Equal(playsAs, GameInfo.PlayerID);
		var points = SpawnDirector.Instance.SpawnPoints;
		Assert.All(points, p => Assert.Equal(tag, p.tag));
		Assert.Contains(player.transform.position, points.Select(p => p.transform.position));
	}

	[Fact]
	public void OnLandThePlayerClimbsOutOfTheMiddleChunk()
	{
		// On Land the player is created at (0, 0, -8) and, 30 frames later, stands at y 0.1, with
		// "Spawn up to 3" logged.
		var player = Spawn("Land", "Survival");
		Assert.Contains("Spawn up to 3", Output.ToString());
		Assert.Contains(PhotonNetwork.SentRPCs, r => r.StartsWith("RPC ReceiveCreatePlayer(1, Ann, Terror, Idle, 0, (0.0, 0.0, -8.0), "));
		Frames(30);
		Assert.Equal(new Vector3(0, 0.1f, -8), player.transform.position);
	}

	/// <summary>
	/// With player 2 as master, the click only asks. The player appears on the master's
	/// ReceiveSpawnPlayer(2, 1), then asks for the time and shows the time and team panels with 21
	/// terror respawns. ReceiveTime with 5 and 30 shows 5:30 after a frame.
	/// </summary>
	[Fact]
	public void AClientSpawnsOnTheMastersAnswerWithTheTimeAndTeamPanels()
	{
		StartMatch("Dusty", "TDM");
		PhotonNetwork.ReceiveRPC(2, "ReceiveAnimation", 2, "Idle");
		PhotonNetwork.SetMasterClient(PhotonNetwork.Find(2));
		Run("click ChooseComand ChooseTeam Terror");
		Assert.False(PlayerControl.Instance);
		PhotonNetwork.ReceiveRPC(2, "ReceiveSpawnPlayer", 2, 1);
		Assert.True(PlayerControl.Instance);
		Assert.True(Sent("RPC ReceiveAskTime(1) -> MasterClient"));
		Assert.True(GameUI.Instance.TimePanelGO.activeSelf && GameUI.Instance.TeamPanelGO.activeSelf);
		Assert.Equal("21", TeamRespawn.Instance.RespawnTerrorText.text);
		PhotonNetwork.ReceiveRPC(2, "ReceiveTime", 2, 1, 5, 30);
		Frames(1);
		Assert.Contains("Text TimerText: \"5:30\"", Run("show"));
	}

	/// <summary>
	/// In Builder on Zero, the player announces itself to the others at x -40 with rotation (0,
	/// 0.7, 0, 0.7) and flags False, True. It starts with 100 health and immortal, is on the Player
	/// layer after 15 frames, and is mortal again 75 frames later, 90 frames in all.
	/// </summary>
	[Fact]
	public void TheLocalPlayerAnnouncesItselfFliesOffAndSendsItsMoves()
	{
		var player = Spawn("Zero", "Builder");
		Assert.Contains(PhotonNetwork.SentRPCs, r => r.StartsWith("RPC ReceiveCreatePlayer(1, Ann, Terror, Idle, 0, (-40.0, 0.1, ") && r.EndsWith("(0.0, 0.7, 0.0, 0.7), False, True, 0) -> Others"));
		Assert.Equal("100", GameUI.Instance.HealthText.text);
		Assert.True(player.isImmortal);
		Frames(15);
		Assert.Equal(LayerMask.NameToLayer("Player"), player.gameObject.layer);
		Assert.Equal("FLY OFF", Shop.Instance.FlyModeText.text);
		Assert.Contains("LocalPlayer(Clone) reset", Output.ToString());
		player.SetFreeFly();
		Assert.True(player.CheckFreeFly());
		Frames(75);
		Assert.False(player.isImmortal);

		int sent = PhotonNetwork.SentRPCs.Count;
		player.GetComponent<FPSInputController>().directionVector = Vector3.forward;
		Frames(3);
		Assert.True(PlayerAudio.Instance.FootstepsAS.isPlaying);
		Assert.Equal("Walk", PlayerAnimation.Instance.Animation);
		// Walking forward for three frames moves the sent x from -40.0 to -39.8, plays footsteps
		// and sets the Walk animation. Only RPCs sent after the count taken before the walk are
		// searched.
		Assert.Contains(PhotonNetwork.SentRPCs.Skip(sent), r => r.StartsWith("RPC ReceiveCoordinates(1, (-39.8, 0.1, "));
		player.ChangeTeam("Contra");
		Assert.Equal("Contra", GameInfo.PlayerID);
	}

	/// <summary>
	/// Each row gives a starting life. Infection gives 800 to the master zombie and 400 when player
	/// 2 is master; Zombie gives 200 and Classic 100. The health text is the life as three digits.
	/// In the modes here other than Zombie, DontRespawnPlayer is set, and Classic clears
	/// GameInfo.Zombie.
	/// </summary>
	[Theory]
	[InlineData("Infection", true, true, 800)]
	[InlineData("Infection", true, false, 400)]
	[InlineData("Zombie", true, true, 200)]
	[InlineData("Classic", true, true, 100)]
	public void LifeByMode(string mode, bool zombie, bool master, float life)
	{
		StartMatch("Dusty", mode);
		GameInfo.Zombie = zombie;
		if (!master)
		{
			PhotonNetwork.ReceiveRPC(2, "ReceiveAnimation", 2, "Idle");
			PhotonNetwork.SetMasterClient(PhotonNetwork.Find(2));
		}
		SpawnDirector.Instance.SpawnPlayer();
		Assert.Equal(life, PlayerControl.Instance.Life);
		Assert.Equal(life.ToString("000"), GameUI.Instance.HealthText.text);
		Assert.Equal(mode != "Zombie", SpawnDirector.Instance.DontRespawnPlayer);
		Assert.Equal(mode != "Classic", GameInfo.Zombie);
	}

	/// <summary>
	/// The jump clip goes from JumpEnd to JumpStart within 8 frames of Jump, and back to JumpEnd 30
	/// frames later. fovEffect 3 narrows the view to 10–11 degrees within 30 frames.
	/// </summary>
	[Fact]
	public void JumpSoundsZoomedViewVoxelsAndTheFallBelowTheMap()
	{
		var player = Spawn("Dusty", "TDM");
		var sound = player.GetComponent<AudioSource>();
		Assert.Same(PlayerAudio.Instance.JumpEnd, sound.clip);
		player.GetComponent<FPSInputController>().Jump();
		Frames(8);
		Assert.Same(PlayerAudio.Instance.JumpStart, sound.clip);
		Frames(30);
		Assert.Same(PlayerAudio.Instance.JumpEnd, sound.clip);
		player.fovEffect = 3;
		Frames(30);
		Assert.InRange(Camera.main.fieldOfView, 10, 11);
		player.transform.position = new Vector3(0, -3.5f, 0);
		// From y -3.5, inside the voxels, PushOutPlayerOutVoxel lifts the player to between 0 and
		// 0.5 within 7 frames.
		player.PushOutPlayerOutVoxel();
		Frames(7);
		Assert.InRange(player.transform.position.y, 0, 0.5f);
		// At y -101 the player sends itself 1000 damage named Suicided, so its life goes from 100
		// to 100 − 1000 = −900.
		player.transform.position = new Vector3(0, -101, 0);
		Frames(2);
		Assert.True(Sent("RPC ReceiveDamageToEnemy(1, Ann, Terror, 0, 1, Ann, 1000, Suicided, False) -> All"));
		Assert.Equal(-900, player.Life);
	}

	/// <summary>
	/// The first hit comes before 90 frames have passed after spawning and leaves 100. The next 40
	/// leaves 60, shown as "060", and the red flash is gone 10 frames later. A 70 hit then exceeds
	/// the 60 left: death shows the death panel, clears the items, hides the rifle, counts one
	/// death and puts the grenade price back from 30 to 10.
	/// </summary>
	[Fact]
	public void DamageFlashesTheHudAndDeathClearsIt()
	{
		var player = Spawn("Dusty", "TDM");
		Remote(2, "Bob", new Vector3(40, 0.1f, 0));
		Hit(40);
		Frames(1);
		Assert.Equal(100, player.Life);
		Frames(90);
		Hit(40);
		Frames(1);
		Assert.Equal("060", GameUI.Instance.HealthText.text);
		Assert.True(GameUI.Instance.RedPanelGO.activeSelf);
		Frames(10);
		Assert.False(GameUI.Instance.RedPanelGO.activeSelf);
		var item = NewInventory.Instance.Items[0];
		LobbyInventory.GrenadeShop.Price = 30;
		Hit(70);
		Frames(1);
		Assert.True(GameUI.Instance.DeathPanelGO.activeSelf && GameUI.Instance.RedPanelGO.activeSelf);
		Assert.DoesNotContain(GameUI.Instance.NotNeedOnKill, go => go.activeSelf);
		Assert.False(PlayerAnimation.Instance.RifleGO.activeSelf);
		Assert.Empty(NewInventory.Instance.Items);
		// Assert.False on the kept Unity object shows that the first item was destroyed, not just
		// dropped from the list.
		Assert.False(item);
		Assert.Equal(1, GameInfo.DeathTotal);
		Assert.Equal(10, LobbyInventory.GrenadeShop.Price);
		Assert.Contains("LocalPlayer(Clone) died", Output.ToString());
	}

	/// <summary>
	/// The fall's self damage kills even though the player is still immortal, and in Builder both
	/// items stay after death.
	/// </summary>
	[Fact]
	public void SelfDamagePassesTheSpawnProtectionAndBuilderKeepsItsItems()
	{
		var player = Spawn("Zero", "Builder");
		player.transform.position = new Vector3(0, -101, 0);
		Frames(2);
		Assert.True(player.isImmortal);
		Assert.True(GameUI.Instance.DeathPanelGO.activeSelf);
		Assert.Equal(2, NewInventory.Instance.Items.Count);
	}

	/// <summary>
	/// A 110-damage headshot kills once protection has ended. 20 frames later the countdown reads 7
	/// and 60 frames after that it reads 5, one step per 30 frames. The killer window shows the
	/// attacker as level 3 at 950 XP. After 180 more frames the player asks the others to delete
	/// it, respawns, and the death and killer panels close.
	/// </summary>
	[Fact]
	public void TheCountdownShowsTheKillerThenRespawns()
	{
		Spawn("Dusty", "TDM");
		Frames(90);
		Remote(2, "Bob", new Vector3(40, 0.1f, 0));
		Hit(110, "M14", true);
		Frames(20);
		Assert.Equal("RESPAWN IN 7...", GameUI.Instance.DeadTimer.text);
		Frames(60);
		var ui = GameUI.Instance;
		Assert.Equal("RESPAWN IN 5...", ui.DeadTimer2.text);
		Assert.Equal("Bob(LVL 3) Corporal", ui.KillerNameText.text);
		Assert.Equal("Headshoted you with their M4", ui.KilledGunText.text);
		Assert.Equal("Damage: 110", ui.KilledDamageText.text);
		Assert.Equal("M14Image", ui.KillerWeapoonImage.sprite.name);
		Assert.False(PlayerControl.Instance);
		Assert.Equal(Vector3.zero, ui.DeadTimer.transform.localScale);
		Assert.Equal(Vector3.one, ui.KillerWindow.transform.localScale);
		Frames(180);
		Assert.True(Sent("RPC ReceiveDeletePlayerForRespawn(1) -> Others"));
		Assert.True(PlayerControl.Instance);
		Assert.False(ui.DeathPanelGO.activeSelf);
		Assert.Equal(Vector3.zero, ui.KillerPanel.transform.localScale);
	}

	/// <summary>
	/// In Classic the dead are not respawned. 40 frames after the fall the timer text waits for the
	/// round end and the spectator camera has a target; after 300 more frames DeathTimer is at 8
	/// and there is still no player.
	/// </summary>
	[Fact]
	public void WithoutRespawnsTheDeadWaitForTheRoundEnd()
	{
		var player = Spawn("Dusty", "Classic");
		player.transform.position = new Vector3(0, -101, 0);
		Frames(40);
		Assert.Equal("WAIT FOR END ROUND", GameUI.Instance.DeadTimer2.text);
		Assert.Equal("suicided", GameUI.Instance.KilledGunText.text);
		Assert.True(SpawnDirector.Instance.EmptyCameraGO.GetComponent<EmptyCameraLook>().LookTo);
		Frames(300);
		Assert.Equal(8, SpawnDirector.Instance.DeathTimer);
		Assert.False(PlayerControl.Instance);
	}

	/// <summary>
	/// A client whose master is player 2 asks for its rebirth after falling. It keeps the same
	/// PlayerControl until the master's ReceiveSpawnPlayer replaces it.
	/// </summary>
	[Fact]
	public void AClientAsksTheMasterToRespawnIt()
	{
		var player = Spawn("Dusty", "TDM");
		PhotonNetwork.ReceiveRPC(2, "ReceiveAnimation", 2, "Idle");
		PhotonNetwork.SetMasterClient(PhotonNetwork.Find(2));
		player.transform.position = new Vector3(0, -101, 0);
		Frames(300);
		Assert.True(Sent("RPC ReceiveAskRebornPlayer(1, Terror) -> MasterClient"));
		Assert.Same(player, PlayerControl.Instance);
		PhotonNetwork.ReceiveRPC(2, "ReceiveSpawnPlayer", 2, 1);
		Assert.NotSame(player, PlayerControl.Instance);
	}

	/// <summary>
	/// A reload moves only what the clip lacks. At 7 of 20 with 90 left, 13 move and "20/77" shows;
	/// at 15 with 10 left, 5 move and "20/05" shows; with none left, the 3 stays as "03/00". A full
	/// clip sends no Reload animation, and the counts are written back to LobbyInventory's AK47.
	/// </summary>
	[Fact]
	public void ReloadFillsTheRiflesClipAndShowsIt()
	{
		var player = Spawn("Dusty", "TDM");
		Frames(1);
		Run("call ReloadButton LoadAmmo");
		Assert.Equal("20/60/20", Clip(player));
		Assert.True(GameObject.Find("RifleClipImage") && !GameObject.Find("PistolClipImage"));
		Run("click ReloadButton OnMouseDown");
		Assert.Equal("20/60", ReloadButton.Instance.ClipCountText.text);
		Assert.False(Sent("RPC ReceiveAnimation(1, Reload) -> Others"));
		player.Ammo = 7;
		player.TotalAmmo = 90;
		ReloadButton.Instance.UpdateClip();
		Assert.Equal("07/90", ReloadButton.Instance.ClipCountText.text);
		Run("click ReloadButton OnMouseDown");
		Assert.Equal("20/77", ReloadButton.Instance.ClipCountText.text);
		Assert.Equal("20/77", LobbyInventory.AK47Shop.Ammo + "/" + LobbyInventory.AK47Shop.TotalAmmo);
		Assert.True(Sent("RPC ReceiveAnimation(1, Reload) -> Others"));
		Assert.Same(PlayerAudio.Instance.ReloadClip, PlayerAudio.Instance.SoundsAS.clip);
		Assert.Equal("Reload", PlayerAnimation.Instance.Animation);
		player.Ammo = 15;
		player.TotalAmmo = 10;
		Run("click ReloadButton OnMouseDown");
		Assert.Equal("20/05", ReloadButton.Instance.ClipCountText.text);
		player.Ammo = 3;
		player.TotalAmmo = 0;
		Run("click ReloadButton OnMouseDown");
		Assert.Equal("03/00", ReloadButton.Instance.ClipCountText.text);
	}

	/// <summary>
	/// The shotgun fills one shell at a time: from 1 to 4 takes three shells, and three Reload
	/// animations are sent over the next 60 frames. With only 2 shells left it stops at 3. The
	/// bazooka loads one round from 0 and mirrors its reserve of 2 into BazookaShop. The Katana
	/// gets Ammo 9999 and a blank clip text.
	/// </summary>
	[Fact]
	public void ShotgunsLoadShellByShellTheBazookaOneRoundMeleeNone()
	{
		var player = Spawn("Dusty", "TDM");
		Frames(1);
		var reload = ReloadButton.Instance;
		Hold("ShotgunGO");
		reload.LoadAmmo();
		player.Ammo = 1;
		reload.OnMouseDown();
		Assert.Equal("4/13/4", Clip(player));
		Assert.Equal(2.4, player.ReloadTime, 3);
		Frames(60);
		Assert.Equal(3, PhotonNetwork.SentRPCs.Count(r => r == "RPC ReceiveAnimation(1, Reload) -> Others"));
		Assert.True(reload.ShotgunBulletsImage.activeSelf);
		player.Ammo = 1;
		player.TotalAmmo = 2;
		reload.OnMouseDown();
		Assert.Equal("3/0/4", Clip(player));

		Hold("Bazooka", "ShotgunGO");
		reload.LoadAmmo();
		player.Ammo = 0;
		reload.OnMouseDown();
		Assert.Equal("1/2/4", Clip(player));
		Assert.Equal(2, LobbyInventory.BazookaShop.TotalAmmo);
		Assert.True(reload.M79BilletImage.activeSelf);

		Hold("Katana", "Bazooka");
		reload.LoadAmmo();
		reload.UpdateClip();
		Assert.Equal(9999, player.Ammo);
		Assert.Equal(" ", reload.ClipCountText.text);
		Assert.False(reload.RifleBulletsImage.activeSelf || reload.M79BilletImage.activeSelf);
	}

	/// <summary>
	/// Zoom on the default gun sets fovEffect 2, giving 40–41 degrees within 30 frames. On
	/// RifleModGO it zooms that object to the AK47 mod position. The sniper shows its cross, sets
	/// fovEffect 3 and look sensitivity 2, and hides the scope's first three children; a reload
	/// cancels the zoom, sets sensitivity back to 4 and shows all three again.
	/// </summary>
	[Fact]
	public void ZoomForGunsModWeaponsAndTheSniperScope()
	{
		var player = Spawn("Dusty", "TDM");
		var zoom = ZoomButton.Instance;
		Run("click ZoomButton ZoomONOff");
		Assert.True(zoom.ZoomOn);
		Assert.Equal(2, player.fovEffect);
		Frames(30);
		Assert.InRange(Camera.main.fieldOfView, 40, 41);
		Run("click ZoomButton ZoomONOff");
		Assert.Equal(0, player.fovEffect);

		var rig = Hold("RifleModGO");
		zoom.ZoomONOff();
		Assert.Same(rig.RifleModGO, player.ZoomingObject);
		Assert.Equal(zoom.ZoomPositionAK47Mod, player.ZoomPosition);
		zoom.ZoomOut();

		Hold("SniperGO", "RifleModGO");
		zoom.ZoomONOff();
		Assert.True(GameUI.Instance.SniperCrossGO.activeSelf);
		Assert.Equal(3, player.fovEffect);
		Assert.Equal(new Vector2(2, 2), vp_FPInputMobile.Instance.MouseLookSensitivity);
		Assert.Equal(0, Enumerable.Range(0, 3).Count(i => rig.SniperGO.transform.GetChild(i).gameObject.activeSelf));
		Frames(1);
		ReloadButton.Instance.OnMouseDown();
		Assert.False(GameUI.Instance.SniperCrossGO.activeSelf || zoom.ZoomOn);
		Assert.Equal(new Vector2(4, 4), vp_FPInputMobile.Instance.MouseLookSensitivity);
		Assert.Equal(3, Enumerable.Range(0, 3).Count(i => rig.SniperGO.transform.GetChild(i).gameObject.activeSelf));

		zoom.HideZoomButton();
		Assert.DoesNotContain("Image ZoomButton", Run("show"));
		zoom.ShowZoomButton();
		Assert.Contains("Image ZoomButton", Run("show"));
	}

	/// <summary>
	/// After the local player dies, the spectator camera follows player 2. When player 2 is deleted
	/// for respawn it moves to player 3, and when player 3 goes too it falls back to the first
	/// spawn point. A touch drag of one unit in x turns the camera 16 degrees about y.
	/// </summary>
	[Fact]
	public void TheSpectatorCameraFollowsAnEnemyAndOrbitsOnADrag()
	{
		StartMatch("Dusty", "TDM");
		Frames(1);
		Assert.Equal(Vector3.zero, GameUI.Instance.KillerPanel.transform.localScale);
		GameInfo.PlayerName = "Ann";
		Run("click ChooseComand ChooseTeam Terror");
		Frames(90);
		Remote(2, "Bob", new Vector3(40, 0.1f, 0));
		Remote(3, "Cid", new Vector3(30, 0.1f, 5));
		Hit(110, "AKSU");
		Frames(95);
		var look = SpawnDirector.Instance.EmptyCameraGO.GetComponent<EmptyCameraLook>();
		Assert.Equal("2", look.player.name);
		Assert.Equal(Vector3.one, GameUI.Instance.KillerPanel.transform.localScale);
		PhotonNetwork.ReceiveRPC(2, "ReceiveDeletePlayerForRespawn", 2);
		Frames(2);
		Assert.Equal("3", look.player.name);
		Host.Touch(1, 0);
		Frames(1);
		Assert.True(look.isDragging);
		Assert.Equal(0.0, look.transform.rotation.eulerAngles.y, 3);
		Host.Touch(2, 0);
		Frames(1);
		Assert.Equal(16.0, look.transform.rotation.eulerAngles.y, 3);
		PhotonNetwork.ReceiveRPC(3, "ReceiveDeletePlayerForRespawn", 3);
		Frames(2);
		Assert.Same(SpawnDirector.Instance.SpawnPoints[0].transform, look.player);
	}

	/// <summary>
	/// The wolf placed at x 72 gets 1000 damage in the first frame, sent under the local player's
	/// name, and is left at maxHp − 1000. The player's 100 life is untouched until it walks forward
	/// from x 58; then it sends the same 1000 to itself, and the next frame shows the death panel.
	/// </summary>
	[Fact]
	public void TheKillZoneKillsThePlayerAndSendsACreature1000()
	{
		var player = Spawn("Land", "Survival");
		var spawner = NetworkSpawner.Instance;
		var wolf = Object.Instantiate(spawner.AwalCreatures.First(c => c.GetComponent<AI_wolf>()), new Vector3(72, 0, 0), Quaternion.identity);
		wolf.name = "Wolf1";
		spawner.AllCreatures.Add(wolf);
		Frames(1);
		Assert.True(Sent("RPC ReceiveDamageToEnemy(1, Ann, Terror, 0, Wolf1, Wolf1, 1000, Suicided, False) -> All"));
		Assert.Equal(wolf.GetComponent<Unit>().maxHp - 1000, wolf.GetComponent<Unit>().Life);
		Assert.Equal(100, player.Life);
		player.transform.position = new Vector3(58, 0.1f, 0);
		player.GetComponent<FPSInputController>().directionVector = Vector3.forward;
		Frames(30);
		Assert.True(Sent("RPC ReceiveDamageToEnemy(1, Ann, Terror, 0, 1, Ann, 1000, Suicided, False) -> All"));
		Frames(1);
		Assert.True(GameUI.Instance.DeathPanelGO.activeSelf);
	}

	/// <summary>
	/// In Invasion the clock starts at 7:00 and reads 6:58 after 61 frames. The zombie countdown
	/// shows 10, ticks to 9 after 30 frames and is gone 270 frames later. With one second left, 60
	/// frames bring the clock to 0:00.
	/// </summary>
	[Fact]
	public void TheTimerAndTheZombieCountdown()
	{
		Spawn("Dusty", "Invasion", "Contra");
		var timer = Timer.Instance;
		Assert.Equal("7:00", timer.TimerText.text);
		Frames(61);
		Assert.Equal("6:58", timer.TimerText.text);
		Assert.Equal("10", GameUI.Instance.ZombieSpawnCountDown.text);
		Assert.True(GameUI.Instance.ZombieSpawnCountDown.gameObject.activeSelf);
		Frames(30);
		Assert.Equal("9", GameUI.Instance.ZombieSpawnCountDown.text);
		Frames(270);
		Assert.False(GameUI.Instance.ZombieSpawnCountDown.gameObject.activeSelf);
		timer.Minutes = 0;
		timer.Seconds = 1;
		Frames(60);
		Assert.Equal("0:00", timer.TimerText.text);
	}
}
