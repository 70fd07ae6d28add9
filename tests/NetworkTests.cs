/*
 * These xUnit tests start a match as the local master player, then play remote senders through
 * scripted "rpc" commands and step frames. They check two things: the exact RPC lines this player
 * records in PhotonNetwork.SentRPCs, and the state those incoming messages leave on remote
 * avatars, creatures, the timer and the enemy lists. Every test calls Spawn first, and Bob's join
 * message must be run before any later message that names sender 2.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The multiplayer side: what this player sends, and remote players and creatures played
/// with the start's rpc command, through scene 1 as the start builds it.</summary>
public class NetworkTests : GameTest
{
	/// <summary>
	/// Every test appends a position, a rotation quaternion, two booleans and a trailing number to
	/// this prefix, so that sender 2 exists as Bob before later messages refer to him.
	/// </summary>
	const string BobJoins = "rpc 2 ReceiveCreatePlayer 2 Bob Contra Idle 950 ";

	/// <summary>A Dusty TDM match: this player (Ann, 950 XP) spawned on Terror as master, past its 3 s of spawn protection.</summary>
	void Spawn()
	{
		GameInfo.PlayerName = "Ann";
		GameInfo.Experience = 950;
		StartMatch("Dusty", "TDM");
		Run("click ChooseComand ChooseTeam Terror");
		Frames(100);
	}

	/// <summary>
	/// Checks membership only: order is not checked, and other recorded RPCs are allowed, but each
	/// given line must match a recorded entry character for character.
	/// </summary>
	static void Sent(params string[] lines)
	{
		foreach (string line in lines)
			Assert.Contains(line, PhotonNetwork.SentRPCs);
	}

	/// <summary>
	/// Looks at the current state of layer 0 on the first Animator found on the object or its
	/// children, so during a transition it still reports the source state.
	/// </summary>
	static bool Playing(GameObject go, string state)
	{
		return go.GetComponentInChildren<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state);
	}

	[Fact]
	public void EverySendCarriesItsValues()
	{
		Spawn();
		Transform me = PlayerControl.Instance.transform;
		// Position and rotation are interpolated through their ToString formatting, so these lines
		// match only if the sent values format identically.
		Sent($"RPC ReceiveCreatePlayer(1, Ann, Terror, Idle, 950, {me.position}, {me.rotation}, False, True, 0) -> Others",
			"RPC ReceiveAddPlayerToLeedboard(1, Ann) -> All",
			$"RPC ReceiveCoordinates(1, {me.position}, Ann, Terror, Idle, 950, False, True, 0) -> Others",
			"RPC ReceiveRotationCamera(1, 0, Ann, Terror, Idle) -> Others");
		// The drag and the reload must come before the second check, and the two frames let the
		// rotation sends happen after the drag.
		Run("call RotationPanel OnDrag 30,20");
		Frames(2);
		PlayerControl.Instance.Ammo = 7;
		Run("click ReloadButton OnMouseDown");
		Sent($"RPC ReceiveRotation(1, {me.rotation}, Ann, Terror, Idle) -> Others",
			"RPC ReceiveRotationCamera(1, -354, Ann, Terror, Idle) -> Others", "RPC ReceiveAnimation(1, Reload) -> Others");

		// A remote player's requests, answered by this master.
		Run(BobJoins + "-36,0.1,-3 0,0,0,1 false false 2");
		Run("rpc 2 ReceiveAskTime 2");
		Run("rpc 2 ReceiveCheckSpawnPlayer 2");
		// The timer is read after the request, so the expected minutes and seconds are the ones
		// current when the check runs.
		Sent($"RPC ReceiveTime(1, 2, {Timer.Instance.Minutes}, {Timer.Instance.Seconds}) -> All", "RPC ReceiveSpawnPlayer(1, 2) -> All");
	}

	[Fact]
	public void ARemotePlayersMessagesReachItsAvatar()
	{
		Spawn();
		Run(BobJoins + "30,0.1,0 0,0,0,1 false false 2");
		Run("rpc 3 ReceiveCreatePlayer 3 Cat Terror Idle 100 20,0.1,0 0,0,0,1 true true 0");
		var bob = SpawnDirector.Instance.FindEnemyPlayer("Bob");
		var avatar = bob.GetComponent<AvatarAnim>();
		// Four values are joined into one string so a failure shows all of them at once.
		Assert.Equal("2 Contra 950 RiotCopC", $"{bob.name} {avatar.ID} {avatar.XP} {avatar.PlayerMesh.sharedMaterial.name}");
		Assert.True(SpawnDirector.Instance.FindEnemyPlayer("Cat").GetComponent<AvatarAnim>().ZombiePapa);

		Frames(1);
		Run("rpc 2 ReceiveCoordinates 2 33,0.1,0 Bob Contra Idle 950 false false 2");
		Run("rpc 2 ReceiveRotation 2 0,0.7071068,0,0.7071068 Bob Contra Idle");
		Run("rpc 2 ReceiveRotationCamera 2 -20 Bob Contra Idle");
		Run("rpc 2 ReceiveAnimation 2 Fire");
		Frames(10);
		// After ten frames the avatar may sit anywhere from 32.5 to 33, so it need not have
		// reached the sent x of 33 exactly.
		Assert.InRange(bob.transform.position.x, 32.5f, 33f);
		// The quaternion (0, 0.7071068, 0, 0.7071068) is a 90 degree turn about y, and precision 0
		// rounds the compared angles.
		Assert.Equal(90, bob.transform.rotation.eulerAngles.y, 0);
		Assert.Equal(-20, avatar.RotationChest);
		Assert.True(Playing(bob, "Fire"));

		Run("rpc 3 ReceiveDamageToEnemy 3 Cat Terror 100 2 Bob 40 AK47 true");
		// The 40 damage in Cat's message is expected to leave Bob's unit at 60.
		Assert.Equal(60, bob.GetComponent<Unit>().Life);
		foreach (string thrown in new[] { "ThrowGrenade", "LaunchRocket", "Gob" })
			Run("rpc 2 Receive" + thrown + " 2 30,2,0 0,0,0,1 0,5,5");
		// Checked with no frame run after the throws, so each body must already carry the sent z
		// speed of 5, less at most 1.
		Assert.All(new[] { "Grenade(Clone)", "Rocket(Clone)", "Gob(Clone)" }, n => Assert.True(GameObject.Find(n).GetComponent<Rigidbody>().velocity.z > 4));
		Run("rpc 2 ReceiveHideRemotePlayer 2");
		Assert.False(avatar.PlayerMesh.enabled);
		Run("rpc 2 ReceiveShowRemotePlayer 2");
		Assert.True(avatar.PlayerMesh.enabled);
		Run("rpc 2 ReceiveChangeAvatarIDInGame 2 Terror 1");
		Assert.Equal("Terror StandartGirlT", avatar.ID + " " + avatar.PlayerMesh.sharedMaterial.name);
		Run("rpc 2 ReceiveGoDeadPlayerPrefab 2 Bob 50");
		Assert.True(avatar.DeathState);
		Run("rpc 2 ReceiveDeletePlayerForRespawn 2");
		// Removing Bob leaves only Cat, named "3".
		Assert.Equal(new[] { "3" }, SpawnDirector.Instance.EnemyGO.Select(g => g.name));
	}

	[Fact]
	public void RemoteCreaturesFollowTheMastersMessages()
	{
		Spawn();
		Run(BobJoins + "-35,0.1,0 0,0,0,1 false false 2");
		// Making Bob master turns this player into a non-master, so creature messages from sender
		// 2 are applied here.
		PhotonNetwork.SetMasterClient(PhotonNetwork.Find(2));
		Run("rpc 2 ReceiveBotCoordinates 2 -30,0.1,5 Wolf1 0");
		Run("rpc 2 ReceiveBotCoordinates 2 -28,0.1,5 Zombie1 2");
		Frames(1);
		Run("rpc 2 ReceiveBotCoordinates 2 -31,0.1,5 Wolf1 0");
		Run("rpc 2 ReceiveBotRotation 2 0,0.7071068,0,0.7071068 Wolf1");
		Run("rpc 2 ReceiveBotAnimation 2 Wolf1 Fire");
		Frames(10);
		var all = NetworkSpawner.Instance.AllCreatures;
		GameObject wolf = all[0], zombie = all[1];
		Assert.Equal("Wolf1 Wolf Zombie1 Zombie", string.Join(" ", all.Select(c => c.name + " " + c.GetComponent<Unit>().type)));
		Assert.InRange(wolf.transform.position.x, -31f, -30.5f);
		Assert.Equal(90, wolf.transform.rotation.eulerAngles.y, 0);
		Assert.True(Playing(wolf, "Fire"));
		Run("rpc 2 ReceiveDamageToEnemy 2 Bob Contra 950 Wolf1 Wolf1 30 M14 false");
		Assert.Equal(70, wolf.GetComponent<Unit>().Life);

		Run("rpc 2 ReceiveDeathBot 2 Zombie1");
		Assert.True(zombie.GetComponent<Unit>().isDead);
		// The dead zombie must stay listed for 89 frames and be destroyed on the 90th;
		// Assert.False relies on Unity treating a destroyed object as false.
		Frames(89);
		Assert.Equal(2, all.Count);
		Frames(1);
		Assert.False(zombie);
		Assert.Equal(new[] { wolf }, all);

		// The master role comes back: the remote creatures go; this master's own wolf hunts whoever hurts it.
		PhotonNetwork.SetMasterClient(PhotonNetwork.player);
		// The list must empty at once on the master switch, with no frame stepped.
		Assert.Empty(all);
		// This wolf is added to the list by hand and is not created from any message.
		var mine = Object.Instantiate(NetworkSpawner.Instance.AwalCreatures[0], new Vector3(-38, 0.1f, 0), Quaternion.identity);
		mine.name = "Wolf2";
		all.Add(mine);
		Run("rpc 2 ReceiveDamageToEnemy 2 Bob Contra 950 Wolf2 Wolf2 30 M14 false");
		Assert.Same(SpawnDirector.Instance.FindEnemyPlayer("Bob").GetComponent<Unit>(), mine.GetComponent<AI_wolf>().target);
		Run("rpc 2 ReceiveDeathBot 2 Wolf2");
		Assert.False(mine.GetComponent<AI_wolf>().enabled);
		Assert.True(Playing(mine, "Death"));
	}

	[Fact]
	public void Network_WhatIsNotForThisPlayerChangesNothing()
	{
		Spawn();
		Run(BobJoins + "30,0.1,0 0,0,0,1 false false 2");
		// Answers naming another asker, and names nobody here has.
		var me = PlayerControl.Instance;
		// Each message below names a different asker, an unknown sender, or a target nobody here
		// has, so none of them may change state or log an error.
		Run("rpc 2 ReceiveSpawnPlayer 2 3");
		Run("rpc 2 ReceiveTime 2 3 1 5");
		Run("rpc 9 ReceiveRotation 9 0,0.7071068,0,0.7071068 Nobody Terror Idle");
		Run("rpc 9 ReceiveDeletePlayerForRespawn 9");
		Run("rpc 2 ReceiveDamageToEnemy 2 Bob Contra 950 77 Ghost 30 M14 false");
		Run("rpc 2 ReceiveBotRotation 2 0,0,0,1 NoSuchWolf");
		Run("rpc 2 ReceiveDeathBot 2 NoSuchWolf");
		Run("rpc 2 ReceiveBotCoordinates 2 0,0.1,0 Ghost 9");
		Assert.Same(me, PlayerControl.Instance);
		// ReceiveTime named asker 3, so its minute value of 1 must not reach this timer.
		Assert.NotEqual(1, Timer.Instance.Minutes);
		Assert.Equal(new[] { "2" }, SpawnDirector.Instance.EnemyGO.Select(g => g.name));
		Assert.Empty(NetworkSpawner.Instance.AllCreatures);
		Assert.DoesNotMatch("error: |Exception", Output.ToString()); // the start's errors, and exceptions the receivers log
	}
}
