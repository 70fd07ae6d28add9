/*
 * Drives scene 1 frame by frame through the GameTest harness and checks what the creatures, their
 * animation bots, the dust and a few UI parts do. Most cases start a Survival match through
 * Survival, which spawns the local player as Contra and then moves it. Creature adds a spawner
 * creature and lists it in AllCreatures under the name "C" + kind, which is the name the RPC lines
 * carry. Network traffic is read as formatted lines in PhotonNetwork.SentRPCs and injected with
 * ReceiveRPC. Time passes only through Frames, at 30 frames a second.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The creatures and the small UI parts, in scene 1 as the start builds it.</summary>
public class CreatureTests : GameTest
{
	/// <summary>A Survival match on Land with the local player spawned (Contra), then set at `at` (the chunks' top is y 0).</summary>
	PlayerControl Survival(Vector3 at)
	{
		StartMatch("Land", "Survival");
		// The click spawns the local player. Frames(1) runs before PlayerControl.Instance is read,
		// so the spawn has taken effect before the position is overwritten.
		Run("click ChooseComand ChooseTeam Contra");
		Frames(1);
		PlayerControl.Instance.transform.position = at;
		return PlayerControl.Instance;
	}

	/// <summary>The spawner's creature of kind i (0 wolf, 1 deer, 2 zombie, 3 bear) made and listed as SpawnCreature does, named "C" + i.</summary>
	static GameObject Creature(int kind, Vector3 at, float yaw = 0)
	{
		var go = Object.Instantiate(NetworkSpawner.Instance.AwalCreatures[kind], at, Quaternion.Euler(0, yaw, 0));
		// The name is what the RPC lines show: kind 0 gives C0, as in ReceiveBotAnimation(1, C0,
		// Zombie).
		go.name = "C" + kind;
		go.GetComponent<Unit>().RemoveRagdoll();
		NetworkSpawner.Instance.AllCreatures.Add(go);
		return go;
	}

	/// <summary>
	/// This compares whole lines, so a check must spell every argument and the target (Others or
	/// All) exactly as the harness formats them.
	/// </summary>
	static bool Sent(string rpc) => PhotonNetwork.SentRPCs.Contains(rpc);

	/// <summary>
	/// This reads layer 0 of the first Animator found below the object.
	/// </summary>
	static bool InState(GameObject go, string state) => go.GetComponentInChildren<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state);

	static float Param(GameObject go, string name) => go.GetComponentInChildren<Animator>().GetFloat(name);

	static void RemotePlayer(int id, string name, Vector3 at)
	{
		// The id serves as both the sender and the new player's id. The zombie case shows the
		// created object named by that id as text ("2"), while FindEnemyPlayer finds it by name.
		PhotonNetwork.ReceiveRPC(id, "ReceiveCreatePlayer", id, name, "Terror", "Idle", 5, at, Quaternion.identity, false, false, 0);
	}

	[Fact]
	public void TheMasterSpawnsEachKindEvery3sAfter20sNearThePlayerAndSendsIt()
	{
		StartMatch("Land", "Survival");
		var spawner = NetworkSpawner.Instance;
		// Without ToD the chances stay as set: 100 makes every roll, Range(0, 1) < 1, spawn. No player yet: nothing.
		Object.DestroyImmediate(ToD.Instance.gameObject);
		spawner.CreatureChance = new[] { 100, 100, 100, 100 };
		// 700 frames are 23.3 s, well past the 20 s before rolls begin. Even so, with no player
		// nothing spawns and the spawner stays at the origin.
		Frames(700);
		Assert.Empty(spawner.AllCreatures);
		Assert.Equal(Vector3.zero, spawner.transform.position);

		Run("click ChooseComand ChooseTeam Contra");
		Frames(25);
		var above = spawner.transform.position; // over Land's spawn, the player climbed out onto the chunks at (0, 0.1, -8)
		// The spawner sits 15 above the player: y 0.1 + 15 = 15.1.
		Assert.Equal(new Vector3(0, 15.1f, -8), above);
		// With the player at y -1, below the chunks' top, the spawner does not follow.
		PlayerControl.Instance.transform.position = new Vector3(20, -1, 3);
		Frames(13);
		Assert.Equal(above, spawner.transform.position);
		PlayerControl.Instance.transform.position = new Vector3(20, 0.1f, 3);
		Frames(13);
		Assert.Empty(spawner.AllCreatures);
		Frames(45); // past the roll at 26.7 s (Start at 0.7 s + 20 + 3 + 3)
		var types = new[] { Unit.UnitType.Wolf, Unit.UnitType.Deer, Unit.UnitType.Zombie, Unit.UnitType.Bear };
		// Every chance is 100, so each roll spawns all four kinds, in the order of AwalCreatures.
		Assert.Equal(types, spawner.AllCreatures.Select(c => c.GetComponent<Unit>().type));
		foreach (var c in spawner.AllCreatures)
		{
			var p = c.transform.position;
			// Each creature appears above the chunks' top and within 21 of the player at x 20, z
			// 3.
			Assert.True(p.y > 0 && Mathf.Abs(p.x - 20) <= 21 && Mathf.Abs(p.z - 3) <= 21);
			Assert.StartsWith("Zobmbie", c.name);
			Assert.True(c.GetComponentsInChildren<Rigidbody>().All(b => b.isKinematic));
			int kind = System.Array.IndexOf(types, c.GetComponent<Unit>().type);
			// The position's text is skipped by matching only the start of the line and its end,
			// which holds the name and the kind index.
			Assert.Contains(PhotonNetwork.SentRPCs, r => r.StartsWith("RPC ReceiveBotCoordinates(1, (") && r.EndsWith(", " + c.name + ", " + kind + ") -> Others"));
		}
		Frames(30);
		// After one second each creature has dropped onto the chunks.
		Assert.All(spawner.AllCreatures, c => Assert.Equal(0.1f, c.transform.position.y)); // down on the chunks
		Frames(60); // the next roll adds four more: the cap of 5 is checked once a call
		// This gives 4 + 4 = 8. With 4 listed, under the cap, the whole roll of four goes through.
		Assert.Equal(8, spawner.AllCreatures.Count);
		Frames(180); // no more rolls spawn
		// Splitting "RPC ReceiveBotCoordinates(1, (x, y, z), name, kind) -> Others" on ", " puts
		// the name at index 4. So eight distinct names means no further creature was ever sent.
		Assert.Equal(8, PhotonNetwork.SentRPCs.Where(r => r.StartsWith("RPC ReceiveBotCoordinates")).Select(r => r.Split(", ")[4]).Distinct().Count());
	}

	[Fact]
	public void ToDGivesTheNightChancesFrom1To5()
	{
		Survival(Vector3.zero);
		var spawner = NetworkSpawner.Instance;
		// A cap of 0 lets SpawnCreature set the chances from ToD.Hour while spawning nothing, as
		// the final empty check confirms.
		spawner.MaxCreatures = 0;
		// Hours 0 and 6 lie just outside the night range and give the day chances; hour 1 lies
		// inside it.
		foreach (var (hour, night) in new[] { (0, false), (1, true), (6, false) })
		{
			ToD.Instance.Hour = hour;
			spawner.SpawnCreature();
			Assert.Equal(night ? new[] { 50, 30, 30, 10 } : new[] { 20, 10, 10, 3 }, spawner.CreatureChance);
		}
		Assert.Empty(spawner.AllCreatures);
	}

	[Fact]
	public void TheDeerWandersIdlesFleesJumpsAtChunksAndDiesOnItsSide()
	{
		var player = Survival(new Vector3(-40, 0, 0));
		var deer = Creature(1, Vector3.zero);
		var ai = deer.GetComponent<AI_deer>();
		var fps = deer.GetComponent<FPSInputController>();
		// After one second the deer is grounded and wanders forward at half input, 0.5 to 1.5 from
		// the origin.
		Frames(30);
		Assert.True(fps.isGrounded);
		Assert.Equal(Vector3.forward * 0.5f, fps.directionVector);
		Assert.InRange(deer.transform.position.magnitude, 0.5f, 1.5f);
		Assert.InRange(Param(deer, "Speed"), 0.01f, 0.05f);

		// Putting the private wander point one unit ahead means the point is reached, and within a
		// frame the input drops to zero.
		typeof(AI_deer).GetField("point", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ai, deer.transform.position + Vector3.forward);
		Frames(1);
		Assert.Equal(Vector3.zero, fps.directionVector);

		// With a player 5 away as its target, the deer runs at full forward input with Speed above
		// 0.5. Moving the player back to x -40 drops the target within one frame.
		player.transform.position = deer.transform.position + new Vector3(5, 0, 0);
		ai.target = player.GetComponent<Unit>();
		Frames(30);
		Assert.Equal(Vector3.forward, fps.directionVector);
		Assert.True(Param(deer, "Speed") > 0.5f);
		player.transform.position = new Vector3(-40, 0, 0);
		Frames(1);
		Assert.True(ai.target == null);

		// Chunk21, moved to (16, -3, -8), spans x 16 to 32 and rises to y 13. It forms a wall in
		// front of the deer, which faces +x from x 14.5 and jumps within 4 frames.
		GameObject.Find("Chunk21").transform.position = new Vector3(16, -3, -8);
		deer.transform.position = new Vector3(14.5f, 0, 0);
		deer.transform.rotation = Quaternion.Euler(0, 90, 0);
		Frames(4);
		Assert.True(deer.GetComponent<CharacterMotor>().inputJump && deer.transform.position.y > 0.1f);

		// 60 damage kills the deer. The next frame shows it on its side (z 90) as a box collider
		// and Rigidbody, with its walking components removed.
		deer.GetComponent<Unit>().ReceiveDamage(60);
		Frames(1);
		Assert.Equal(90, deer.transform.rotation.eulerAngles.z, 1);
		Assert.True(deer.GetComponent<BoxCollider>().enabled && deer.GetComponent<Rigidbody>() && !ai.enabled);
		Assert.True(!deer.GetComponent<FPSInputController>() && !deer.GetComponent<CharacterMotor>() && !deer.GetComponent<CharacterController>());
	}

	[Fact]
	public void TheWolfHuntsBitesSendsItselfGivesUpAndDespawns()
	{
		var player = Survival(new Vector3(8, 0, 0));
		// A Life of 1000 keeps the player alive through repeated bites of 10.
		player.Life = 1000;
		RemotePlayer(2, "Bob", new Vector3(-10, 0, 0));
		Frames(90);
		var wolf = Creature(0, Vector3.zero);
		var ai = wolf.GetComponent<AI_wolf>();
		// Within 2 s the wolf settles on the local player, 8 away, rather than Bob, 10 away. It
		// bites for 10 and sends its animation, the damage, its coordinates and its rotation.
		Frames(60);
		Assert.Same(player.GetComponent<Unit>(), ai.target);
		Assert.True(Sent("RPC ReceiveBotAnimation(1, C0, Zombie) -> Others") && Sent("RPC ReceiveBotAnimation(1, C0, Fire) -> Others"));
		Assert.True(Sent("RPC ReceiveDamageFromCreature(1, 1, 1, C0, 10) -> All") && player.Life < 1000);
		Assert.Contains(PhotonNetwork.SentRPCs, r => r.StartsWith("RPC ReceiveBotCoordinates(1, (") && r.EndsWith(", C0, 0) -> Others"));
		Assert.Contains(PhotonNetwork.SentRPCs, r => r.StartsWith("RPC ReceiveBotRotation(1, (") && r.EndsWith(", C0) -> Others"));

		var bob = SpawnDirector.Instance.FindEnemyPlayer("Bob");
		bob.GetComponent<Unit>().Life = 5;
		// SearchKiller("Bob") turns the wolf onto the remote player. With a Life of 5, one bite of
		// 10 leaves him in DeathState, and the local audio plays the death clip.
		ai.SearchKiller("Bob");
		Frames(90);
		Assert.Same(bob.GetComponent<Unit>(), ai.target);
		Assert.True(bob.GetComponent<AvatarAnim>().DeathState && Sent("RPC ReceiveDamageFromCreature(1, Bob, 2, C0, 10) -> All"));
		Assert.Same(PlayerAudio.Instance.DeathClip, PlayerAudio.Instance.SoundsAS.clip);

		// A deer 1.5 ahead is bitten within 20 frames. The ReceiveDamageToEnemy line carries C1 as
		// the target.
		var deer = Creature(1, wolf.transform.position + wolf.transform.forward * 1.5f);
		ai.target = deer.GetComponent<Unit>();
		Frames(20);
		Assert.True(Sent("RPC ReceiveDamageToEnemy(1, null, Contra, 0, C1, C1, 10, Zombie, True) -> All"));
		Assert.True(deer.GetComponent<Unit>().hp < 50);
		Assert.DoesNotContain("Exception", Output.ToString());
		// Moving the deer 60 away drops it as the target within a frame.
		deer.transform.position = wolf.transform.position + new Vector3(0, 0, 60);
		Frames(1);
		Assert.True(ai.target == null);

		// With the player 90 away the wolf gives up. It sends ReceiveDeathBot, turns its AI off
		// and marks itself dead; 92 frames later it is destroyed and gone from the list.
		player.transform.position = wolf.transform.position + new Vector3(0, 0, 90);
		Frames(1);
		Assert.True(Sent("RPC ReceiveDeathBot(1, C0) -> Others") && !ai.enabled && wolf.GetComponent<Unit>().isDead);
		Frames(91);
		Assert.False(wolf);
		Assert.DoesNotContain(wolf, NetworkSpawner.Instance.AllCreatures);
	}

	[Fact]
	public void AWolfWithAnEmptyFoodListOnlyWandersAndDiesAsABody()
	{
		var player = Survival(new Vector3(4, 0, 0));
		Frames(90);
		var wolf = Creature(0, Vector3.zero);
		var ai = wolf.GetComponent<AI_wolf>();
		// An empty food list leaves the wolf nothing to hunt. Over 4 s it targets nobody, and the
		// player 4 away keeps a Life of 100.
		ai.food = new List<Unit.UnitType>();
		Frames(120);
		Assert.True(ai.target == null && player.Life == 100);
		Assert.False(Sent("RPC ReceiveBotAnimation(1, C0, Fire) -> Others"));

		ai.target = player.GetComponent<Unit>(); // hunting the player when it dies
		wolf.GetComponent<Unit>().ReceiveDamage(100);
		Frames(1);
		Assert.False(ai.enabled);
		Assert.True(!wolf.GetComponent<FPSInputController>() && !wolf.GetComponent<CharacterMotor>() && !wolf.GetComponent<CharacterController>());
		// The body is still there after 299 frames and gone after 301, so it lasts about 10 s
		// after death.
		Frames(298);
		Assert.True(wolf);
		Frames(2);
		Assert.False(wolf);
	}

	[Fact]
	public void TheZombieTurnsToAPlayerInRangeWalksAttacksJumpsAndLeavesTheListDead()
	{
		var player = Survival(new Vector3(6, 0, 0));
		var zombie = Creature(2, Vector3.zero);
		var ai = zombie.GetComponent<AI_zombie>();
		var fps = zombie.GetComponent<FPSInputController>();
		Frames(1);
		Assert.Same(player.GetComponent<Unit>(), ai.target);
		// From the origin the player at +x lies at yaw 90. After one frame the zombie has reached
		// yaw 60 and already walks forward.
		Assert.Equal(60, zombie.transform.rotation.eulerAngles.y, 1);
		Assert.Equal(Vector3.forward, fps.directionVector);
		// Within 42 frames it comes within 3 of the player, plays Fire and stops.
		Frames(42);
		Assert.True((player.transform.position - zombie.transform.position).magnitude < 3);
		Assert.True(InState(zombie, "Fire") && fps.directionVector == Vector3.zero);

		player.transform.position = new Vector3(-45, 0, 0);
		Frames(13);
		Assert.True(ai.target == null && fps.directionVector == Vector3.zero);

		GameObject.Find("Chunk21").transform.position = new Vector3(16, -3, -8);
		// This is the same wall as in the deer case. The zombie faces it from x 15.2 and jumps
		// within 13 frames.
		zombie.transform.position = new Vector3(15.2f, 0, 0);
		zombie.transform.rotation = Quaternion.Euler(0, 90, 0);
		player.transform.position = new Vector3(22, 1, 0);
		Frames(13);
		Assert.True(zombie.GetComponent<CharacterMotor>().inputJump && zombie.transform.position.y > 0);
		Assert.True(Camera.main.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("JumpStart"));

		// A remote player is a player too.
		player.transform.position = new Vector3(-45, 0, 0);
		RemotePlayer(2, "Bob", new Vector3(10, 0, 5));
		Frames(13);
		// The target is the remote player's object, named by its id.
		Assert.Equal("2", ai.target.name);
		// Marking Bob dead makes the zombie drop him and stop.
		SpawnDirector.Instance.FindEnemyPlayer("Bob").GetComponent<Unit>().isDead = true;
		Frames(13);
		Assert.True(ai.target == null && fps.directionVector == Vector3.zero);

		// Dead finds the creature by name and takes it off the list within 13 frames.
		NetworkSpawner.Instance.Dead("C2");
		Frames(13);
		Assert.DoesNotContain(zombie, NetworkSpawner.Instance.AllCreatures);
	}

	[Fact]
	public void UnitTakesDamageShowsHitsDiesOnceWithRagdollAndIsDeleted()
	{
		Survival(new Vector3(-45, 0, 0));
		var zombie = Creature(2, Vector3.zero);
		var deer = Creature(1, new Vector3(0, 0, 6));
		var unit = zombie.GetComponent<Unit>();
		unit.ReceiveDamage(30);
		// 30 damage leaves 200 - 30 = 170 in both Life and hp, and the hit sets the jump input.
		Assert.True(unit.Life == 170 && unit.hp == 170 && zombie.GetComponent<CharacterMotor>().inputJump);

		unit.GetDamage();
		// The bang appears 1.8 above the unit at the origin. After 16 frames it is gone, and
		// GetDamage("Suicided") does not make another.
		var bang = Host.Objects.Single(o => o.name == "CreatureBang(Clone)");
		Assert.Equal(new Vector3(0, 1.8f, 0), bang.transform.position);
		Frames(16);
		unit.GetDamage("Suicided");
		Assert.DoesNotContain(Host.Objects, o => o.name == "CreatureBang(Clone)");

		var mesh = zombie.transform.GetChild(0).GetChild(0).GetComponent<Renderer>();
		// Reading material gives this renderer its own copy, so red and then white reach only this
		// mesh.
		mesh.material.color = Color.red;
		unit.BeatPS.Play();
		unit.SetColorMeshNormal();
		Assert.True(mesh.material.color.Equals(Color.white) && !unit.BeatPS.isPlaying);
		unit.GrenadeHit = true;
		unit.GrenadeHitNormalize();
		Assert.False(unit.GrenadeHit);

		var bones = zombie.GetComponentsInChildren<Rigidbody>();
		// InitRagdoll makes the bones kinematic with their colliders off, and Death reverses both.
		unit.InitRagdoll();
		Assert.True(bones.All(b => b.isKinematic && !b.GetComponent<Collider>().enabled));
		unit.Death();
		unit.Death();
		Assert.True(unit.isDead && InState(zombie, "Death") && !zombie.GetComponentInChildren<Animator>().enabled);
		Assert.True(bones.All(b => !b.isKinematic && b.GetComponent<Collider>().enabled));
		Assert.False(zombie.GetComponent<CharacterMotor>().enabled || zombie.GetComponent<CharacterController>().enabled);
		deer.GetComponent<Unit>().Death();
		Assert.True(!deer.GetComponent<AI_deer>().enabled && deer.GetComponentInChildren<Animator>().enabled);
		// The count reads -2, one for the zombie and one for the deer, so the zombie's two Death
		// calls counted once.
		Assert.Equal("-2", ZombieWave.Instance.ZombieCountText.text);

		// After 95 frames the deer is destroyed and neither creature remains listed.
		Frames(95);
		Assert.False(deer);
		Assert.Empty(NetworkSpawner.Instance.AllCreatures);
	}

	[Fact]
	public void BotAnimFollowsAnimatesSoundsAndDies()
	{
		Survival(new Vector3(-45, 0, 0));
		// Coordinates for the unknown name Z1 with kind 2 add exactly one zombie bot to the list.
		PhotonNetwork.ReceiveRPC(2, "ReceiveBotCoordinates", 2, Vector3.zero, "Z1", 2);
		var z = NetworkSpawner.Instance.AllCreatures.Single();
		var bot = z.GetComponent<BotAnim>();
		Frames(1);
		Assert.True(bot.Immortal && bot.PlayerAnimation == "Zombie" && bot.NamePlayerCanvas.transform.localScale == Vector3.zero);
		PhotonNetwork.ReceiveRPC(2, "ReceiveBotCoordinates", 2, new Vector3(3, 0, 0), "Z1", 2);
		Frames(5);
		// Sent x 3, the bot is at 2.5 to 2.7 after 5 frames, so it eases toward the sent position
		// rather than jumping to it.
		Assert.InRange(z.transform.position.x, 2.5f, 2.7f);
		Assert.True(Param(z, "Turn") > 0.6f && Param(z, "Speed") == 0 && bot.FootstepsAS.isPlaying);

		bot.Fire = true;
		Frames(1);
		Assert.True(!bot.Fire && bot.PlayerAnimation == "Fire" && InState(z, "Fire"));
		// While Gob shows, Jump and Dance do not replace it, but Idle does.
		foreach (var (anim, shown) in new[] { ("Gob", "Gob"), ("Jump", "Gob"), ("Dance", "Gob"), ("Idle", "Idle") })
		{
			bot.PlayAnim(anim);
			Assert.Equal(shown, bot.PlayerAnimation);
		}

		var unit = z.GetComponent<Unit>();
		bot.Zombie = true;
		// Life by mode: Zombie gives 200, Infection 400, Infection with ZombiePapa 800, and
		// Survival leaves the 1 as it is.
		foreach (var (mode, papa, life) in new[] { ("Zombie", false, 200), ("Infection", false, 400), ("Infection", true, 800), ("Survival", true, 1) })
		{
			GameInfo.GameMode = mode;
			bot.ZombiePapa = papa;
			unit.Life = 1;
			bot.CheckZombie();
			Assert.Equal(life, unit.Life);
			if (mode != "Survival")
				Assert.Same(papa ? bot.ZombiePapaM : bot.ZombieM, bot.PlayerMesh.sharedMaterial);
		}

		bot.ZombieSound();
		Assert.True(bot.ZombieHitAS.isPlaying);
		Frames(90);
		Assert.False(bot.ZombieHitAS.isPlaying || bot.Immortal);
		int wait = 0;
		for (; !bot.ZombieHitAS.isPlaying && wait < 200; wait++)
			Frames(1);
		// After the first sound has ended, the next one starts within 59 to 121 frames, about 2 to
		// 4 s.
		Assert.InRange(wait, 59, 121);
		bot.GetDamage();
		Assert.Contains(Host.Objects, o => o.name == "CreatureBang(Clone)" && o.transform.position == z.transform.position + new Vector3(0, 1.8f, 0));

		RemotePlayer(2, "Bob", new Vector3(-10, 0, 0));
		var avatar = SpawnDirector.Instance.FindEnemyPlayer("Bob").GetComponent<AvatarAnim>();
		Frames(1);
		avatar.Death();
		avatar.ActivateRagdoll();
		avatar.PositionPlayer = new Vector3(-5, 0, 0);
		Frames(5);
		// After death, PositionPlayer no longer moves the avatar, which stays at x -10.
		Assert.True(avatar.DeathState && InState(avatar.gameObject, "Death") && avatar.transform.position.x == -10);
		Assert.True(avatar.GetComponentsInChildren<Rigidbody>().All(b => !b.isKinematic) && !avatar.NamePlayerText.enabled);
		avatar.ActivateDeactivateRagdoll();
		Assert.True(avatar.GetComponentsInChildren<Rigidbody>().All(b => b.isKinematic) && avatar.GetComponentInChildren<Animator>().enabled);
	}

	[Fact]
	public void FPSInputControllerSquaresItsInputStandsOnChunksAndJumps()
	{
		var player = Survival(Vector3.zero);
		var fps = player.GetComponent<FPSInputController>();
		var motor = fps.motor;
		var camera = Camera.main.GetComponent<Animator>();
		// Contra faces -x: the motor gets the squared input turned into world space, clamped at 1.
		fps.directionVector = new Vector3(0, 0, 0.5f);
		Frames(1);
		// 0.5 squared is 0.25. Contra faces -x, so the motor's input is (-0.25, 0, 0).
		Assert.Equal(new Vector3(0, 0, 0.25f), fps.directionVector);
		Assert.True((motor.inputMoveDirection - new Vector3(-0.25f, 0, 0)).magnitude < 1e-4f && fps.isGrounded);
		// 2 squared is 4, which is clamped to 1.
		fps.directionVector = new Vector3(0, 0, 2);
		Frames(1);
		Assert.True((motor.inputMoveDirection - new Vector3(-1, 0, 0)).magnitude < 1e-4f);
		fps.directionVector = Vector3.zero;
		Frames(1);

		// Standing on a box that is not a Chunk is not grounded, and a jump from it does nothing.
		var box = new GameObject("Box");
		box.AddComponent<BoxCollider>();
		box.transform.position = new Vector3(0, 9.5f, 0);
		player.transform.position = new Vector3(0, 10, 0);
		Frames(1);
		fps.Jump();
		Assert.False(fps.isGrounded || motor.inputJump);

		// Back on the chunks the jump starts. 38 frames (1.27 s) later it has landed and the
		// camera plays JumpEnd.
		player.transform.position = Vector3.zero;
		Frames(1);
		fps.Jump();
		Assert.True(motor.inputJump && camera.GetCurrentAnimatorStateInfo(0).IsName("JumpStart"));
		Frames(38);
		Assert.True(fps.isGrounded && !motor.inputJump && camera.GetCurrentAnimatorStateInfo(0).IsName("JumpEnd"));

		// The forced jump (knock-back) works in mid-air and is let go after 0.4 s.
		player.transform.position = new Vector3(0, 5, 0);
		Frames(1);
		fps.Jump(false);
		Assert.True(!Physics.Raycast(player.transform.position, -Vector3.up, 0.2f) && fps.isGrounded && motor.grounded && motor.inputJump);
		// 13 frames are 0.43 s, just past the 0.4 s hold.
		Frames(13);
		Assert.False(motor.inputJump);
	}

	[Fact]
	public void DustMakes5BurstsOf4And10PuffsOf3()
	{
		Survival(new Vector3(-45, 0, 0));
		PhotonNetwork.ReceiveRPC(2, "ReceiveBotCoordinates", 2, Vector3.zero, "Z1", 2);
		var dust = NetworkSpawner.Instance.AllCreatures.Single().GetComponentInChildren<Dust>();
		// Comparing by reference counts each particle once across frames, even after it is
		// destroyed.
		var seen = new HashSet<GameObject>(ReferenceEqualityComparer.Instance);
		dust.SimpleDust();
		dust.DeathDustFunc();
		for (int i = 0; i < 70; i++)
		{
			Frames(1);
			seen.UnionWith(Host.Objects.Where(o => o.name.EndsWith("Particle(Clone)")));
		}
		var bits = seen.Where(o => o.name == "DustParticle(Clone)").ToList();
		var puffs = seen.Where(o => o.name == "DeathDustParticle(Clone)").ToList();
		// 20 bits come from 5 bursts of 4, all within 1.8 of the bot at the origin and turned like
		// the player. 30 puffs come from 10 puffs of 3, which share only 3 positions.
		Assert.True(bits.Count == 20 && bits.All(o => o.transform.position.magnitude <= 1.8f && o.transform.rotation.Equals(PlayerControl.Instance.transform.rotation)));
		Assert.True(puffs.Count == 30 && puffs.Select(o => o.transform.position).Distinct().Count() == 3);
		Assert.DoesNotContain(Host.Objects, o => o.name.EndsWith("Particle(Clone)"));
	}

	[Fact]
	public void ItemsShowTheirQuantityAndCraftsTurnWhiteOrRed()
	{
		Survival(Vector3.zero);
		var inventory = NewInventory.Instance;
		inventory.Items[0].QuantityOfItem = 1;
		inventory.Items[1].QuantityOfItem = 5;
		// With quantities 1 and 5, the first craft's text turns red and the second's white.
		Run("call NewInventory CheckAllInvItems");
		Assert.Equal(new[] { "1", "5" }, inventory.Items.Select(i => i.GetComponentInChildren<Text>().text));
		Assert.Equal(new[] { Color.red, Color.white }, inventory.ItemsToCraft.Select(c => c.GetComponentInChildren<Text>().color));
	}

	[Fact]
	public void ADraggedItemMovesIntoAnEmptySlotButNotAFullOne()
	{
		Survival(Vector3.zero);
		// Item0 is dragged into the empty Slot2. Item1 is then dropped on Slot2, which is now
		// full, so it stays in Slot1.
		foreach (var line in new[] { "call Item0 OnBeginDrag 0,0", "call Item0 OnDrag 40,-25", "call Slot2 OnDrop 0,0", "call Item0 OnEndDrag 0,0",
			"call Item1 OnBeginDrag 0,0", "call Item1 OnDrag 40,-25", "call Slot2 OnDrop 0,0", "call Item1 OnEndDrag 0,0" })
			Run(line);
		// Child counts of 0, 1, 1, 0 leave Slot0 empty and Slot3 untouched.
		Assert.Equal(new[] { 0, 1, 1, 0 }, Enumerable.Range(0, 4).Select(i => GameObject.Find("Slot" + i).transform.childCount));
		Assert.Equal("Item0", GameObject.Find("Slot2").GetComponent<Slot>().item.name);
		Assert.Equal("Item1", GameObject.Find("Slot1").GetComponent<Slot>().item.name);
		Assert.True(GameObject.Find("Item0").transform.localPosition == Vector3.zero && DragHandler.DragObject == null);
	}

	[Fact]
	public void RotationPanelTurnsThePlayerAndTiltsTheChestWithin66Degrees()
	{
		var player = Survival(Vector3.zero);
		var panel = Host.Objects.Select(o => o.GetComponent<RotationPanel>()).Single(p => p);
		var chest = Camera.main.transform;
		panel.OnDrag(new PointerEventData { delta = new Vector2(100, 0) });
		// Contra starts at yaw 270 (facing -x). A 100 px sideways drag adds 30 degrees, giving
		// 300.
		Assert.Equal(300, player.transform.rotation.eulerAngles.y, 1);
		// Each pixel tilts the chest 0.3 degrees. -100 gives 30, and -200 would give 90 but stops
		// at 66.4. +400 brings it to 66.4 - 120 = -53.6, shown as 306.4. +100 would reach -83.6
		// but stops at -66.4, shown as 293.6.
		foreach (var (dy, pitch) in new[] { (-100f, 30f), (-200f, 66.4f), (400f, 306.4f), (100f, 293.6f) })
		{
			panel.OnDrag(new PointerEventData { delta = new Vector2(0, dy) });
			Assert.Equal(pitch, chest.localEulerAngles.x, 0.1f);
		}
	}
}
