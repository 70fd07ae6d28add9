// Stand-in for the voxel engine, not rebuilt here: the chunks of the level and the lookup of the voxel at a position.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Engine : MonoBehaviour
{
	public static Engine Instance { get; private set; }
	/// <summary>Each Chunk adds its object here in its Awake, so the Engine's object is made before the chunks.</summary>
	public List<GameObject> AllChunks = new List<GameObject>();

	void Awake()
	{
		Instance = this;
	}

	/// <summary>The voxel whose unit cube holds the position, in the first chunk that holds it; null outside every chunk.</summary>
	public static VoxelInfo PositionToVoxelInfo(Vector3 position)
	{
		if (!Instance)
			return null;
		foreach (GameObject chunkObject in Instance.AllChunks)
		{
			Chunk chunk = chunkObject ? chunkObject.GetComponent<Chunk>() : null;
			if (!chunk)
				continue;
			Vector3 local = position - chunk.transform.position;
			int x = (int)Math.Floor(local.x), y = (int)Math.Floor(local.y), z = (int)Math.Floor(local.z);
			int n = Chunk.SideLength;
			if (x >= 0 && y >= 0 && z >= 0 && x < n && y < n && z < n)
				return new VoxelInfo(chunk, x, y, z);
		}
		return null;
	}
}
