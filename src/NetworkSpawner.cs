/*
 * Spawns and tracks creatures for a networked Survival game: only the master client rolls random
 * spawns near the local player and broadcasts them through PhotonServer, while other clients build
 * matching copies when position messages arrive. Each creature's GameObject name is its network
 * key, and every lookup scans AllCreatures for the first name match. Master changes wipe the list
 * and restart spawning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class NetworkSpawner : MonoBehaviour
{ 

	/// <summary>
	/// Set in Awake, so the last instance to wake wins.
	/// </summary>
	public static NetworkSpawner Instance { get; private set; }

	void Awake()
	{
		Instance = this;
	}

	public GameObject[] AwalCreatures;
	public GameObject[] AwalNetworkCreatures;
	public int[] CreatureChance;

	public List<GameObject> AllCreatures = new List<GameObject>();

	public int MaxCreatures = 5;

	/// <summary>
	/// The 20-second first delay applies only to a client that is master at start; ChangeMaster
	/// starts its own schedule after 0.1 seconds.
	/// </summary>
	void Start()
	{ 	
		if (GameInfo.GameMode == "Survival" && PhotonNetwork.isMasterClient) {


			InvokeRepeating ("SpawnCreature", 20.0f, 3.0f);
				}
	}

	private float timeTresh;

	void Update ()
	{
		// Every 0.4 seconds the spawner sits 15 units above the local player, so spawn points
		// follow the player. It stays put while the player is at or below y 0.
		if (Time.time > timeTresh && PlayerControl.Instance) {
			timeTresh = Time.time + 0.4f;


			if (PlayerControl.Instance.transform.position.y > 0) {
				transform.position = PlayerControl.Instance.transform.position + new Vector3 (0, 15, 0);
			}
		}
	}

	/// <summary>
	/// Creatures spawned by the previous master are destroyed locally. A client that has just
	/// become master then starts spawning its own.
	/// </summary>
	public void ChangeMaster()
	{
		if (AllCreatures.Count > 0){
			for (int i=0; i<AllCreatures.Count; i++){ 
				Destroy(AllCreatures[i]);
				}
				AllCreatures.Clear ();
		}



		if (PhotonNetwork.isMasterClient){
			InvokeRepeating ("SpawnCreature", 0.1f, 3.0f);
		}
	}


	/// <summary>
	/// The first position update for an unknown name also creates that creature, so remote copies
	/// need no separate spawn message.
	/// </summary>
	public void MoveRemoteCreaturePrefab(string PlayerName, int CreatureType, Vector3 position)
	{
		if (AllCreatures.Count > 0)
		for (int i=0; i<AllCreatures.Count; i++){ 
			if (AllCreatures[i].name == PlayerName){
				AllCreatures[i].GetComponent<BotAnim>().PositionPlayer = position;
				return;
			}
		}

		NetworkSpawnCreature (PlayerName, CreatureType, position, Quaternion.identity);
	}

	public void RotateRemoteCreaturePrefab(string PlayerName, Quaternion rotation)
	{
		if (AllCreatures.Count > 0)
			for (int i=0; i<AllCreatures.Count; i++){ 
				if (AllCreatures[i].name == PlayerName){
					AllCreatures[i].transform.rotation = rotation;
					return;
				}
			}
	}

	public void NetworkSpawnCreature(string nameCreature, int CreatureType, Vector3 pos, Quaternion rotat)
	{
		// An unknown type index is ignored rather than throwing.
		if (AwalNetworkCreatures == null || CreatureType < 0 || CreatureType >= AwalNetworkCreatures.Length)
			return;

		GameObject creature = Instantiate (AwalNetworkCreatures[CreatureType], pos, rotat);
		creature.name = nameCreature;

		AllCreatures.Add(creature);

	}

	public void SpawnCreature()
	{ 

		if (!PlayerControl.Instance)
			return;

		// Without a ToD instance the chances keep their Inspector values.
		if (ToD.Instance)
		if (ToD.Instance.Hour > 0 && ToD.Instance.Hour < 6) {
			CreatureChance [0] = 50;
			CreatureChance [1] = 30;
			CreatureChance [2] = 30;
			CreatureChance [3] = 10;

		} else {

			CreatureChance [0] = 20;
			CreatureChance [1] = 10;
			CreatureChance [2] = 10;
			CreatureChance [3] = 3;

		}

		// CreatureChance[i] acts as a percentage through integer division. For example, 50 gives
		// Range(0,2), which hits 1 in 2. A value of 30 gives Range(0,3), which hits 1 in 3, and 3
		// gives Range(0,33), which hits 1 in 33.
		if (AllCreatures.Count < MaxCreatures)
		for (int i=0; i<AwalCreatures.Length; i++){
			if (UnityEngine.Random.Range(0, 100 / CreatureChance [i]) < 1) {
				Vector3 pos = new Vector3 (UnityEngine.Random.Range (transform.position.x - 20, transform.position.x + 20), transform.position.y, UnityEngine.Random.Range (transform.position.z - 20, transform.position.z + 20));

				GameObject creature = Instantiate (AwalCreatures [i], pos, transform.rotation);
				// The integer Range excludes its maximum, so suffixes run from 120 to 119999.
				creature.name = "Zobmbie"+UnityEngine.Random.Range(120,120000);

				creature.GetComponent<Unit> ().RemoveRagdoll ();

				AllCreatures.Add (creature);

				PhotonServer.Instance.SendBotCoordinatesToAllEnemies(pos, creature.name, i);
			}
		}

	}

	public void SendAnimation(string nameCreature, string anim)
	{
		if (AllCreatures.Count > 0) {
			for (int i=0; i<AllCreatures.Count; i++){
				if (AllCreatures [i].name == nameCreature) {
					AllCreatures [i].GetComponent<Unit> ().anim.animator.SetTrigger (anim);

					// Only the master relays animations, so clients apply them without re-sending.
					if (PhotonNetwork.isMasterClient)
						PhotonServer.Instance.SendBotAnimationToAllEnemies(nameCreature, anim);
					return;
				}
			}
		}
	}

	public void GetDamageCreature(string NetIDEnemyToDamage, float Damage, string KillerName, string KillerNetworkID, string KillerTeamID, string Weapoon, int KillerXP, bool Headshoot)
	{
		if (AllCreatures.Count > 0)
			for (int i=0; i<AllCreatures.Count; i++){ 
				if (AllCreatures[i].name == NetIDEnemyToDamage){
					AllCreatures[i].GetComponent<Unit>().ReceiveDamage(Damage);

					// The other killer details are not used here. Only the master points a wolf at
					// its attacker.
					if (PhotonNetwork.isMasterClient)
					if (AllCreatures[i].GetComponent<AI_wolf>() != null)
					{
						AllCreatures [i].GetComponent<AI_wolf> ().SearchKiller (KillerName);	
					}
					return;
				}
			}
	}

	public void Dead(string nameCreature)
	{ 

		if (AllCreatures.Count > 0) {
						for (int i = 0; i < AllCreatures.Count; i++) {
								// Already-dead creatures are skipped, so repeated death messages
								// call Death at most once each.
								if (AllCreatures [i].name == nameCreature && !AllCreatures [i].GetComponent<Unit> ().isDead) {
										AllCreatures [i].GetComponent<Unit> ().Death ();
										return;
								}
						}
				}
	}

	public void DeleteCreature(string nameCreature)
	{
		if (AllCreatures.Count > 0) {
									for (int i = 0; i < AllCreatures.Count; i++) {
			if (AllCreatures [i].name == nameCreature) {
					DestroyImmediate(AllCreatures[i]);
					// Returning right after the removal keeps the shifted indices from mattering.
					AllCreatures.RemoveAt(i);
					return;
			}
		}
		}
	}

}
