/*
 * Holds prefabs and spawn chances for seven creature kinds and calls SpawnCreature every 30
 * seconds, starting after 0.1 seconds.
 */
using UnityEngine;

public class Spawner : MonoBehaviour
{ 

	public GameObject Bug;
	public GameObject Deer;
	public GameObject Cat;
	public GameObject Wolf;
	public GameObject Bear;
	public GameObject Zombie;
	public GameObject Skeleton;

	/// <summary>
	/// These chances are private and not read by the shown code.
	/// </summary>
	int BugSpawnChance = 50;
	int DeerSpawnChance = 30;
	int CatSpawnChance = 30;
	int WolfSpawnChance = 20;
	int BearSpawnChance = 20;
	int ZombieSpawnChance = 20;
	int SkeletonSpawnChance = 20;

	void Start()
	{ 
		InvokeRepeating ("SpawnCreature", 0.1f, 30.0f);
	}

	public void SpawnCreature()
	{ 

	}
}
