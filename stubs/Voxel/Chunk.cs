// Stand-in for the voxel engine's chunk, not rebuilt here: a cube of SideLength³ voxels from its position; voxel
// (x, y, z) fills the unit cube at position + (x, y, z). 0 is empty.
using UnityEngine;

public class Chunk : MonoBehaviour
{
	public int SideLength = 16;
	/// <summary>Voxel (x, y, z) at x + SideLength * (y + SideLength * z); made empty on first use when not set.</summary>
	public ushort[] Voxels;

	void Awake()
	{
		if (Engine.Instance)
			Engine.Instance.AllChunks.Add(gameObject);
	}

	public Vector3 VoxelIndexToPosition(int x, int y, int z)
	{
		return transform.position + new Vector3(x, y, z);
	}

	public ushort GetVoxel(int x, int y, int z)
	{
		return Data()[x + SideLength * (y + SideLength * z)];
	}

	public void SetVoxel(int x, int y, int z, ushort voxel)
	{
		Data()[x + SideLength * (y + SideLength * z)] = voxel;
	}

	ushort[] Data()
	{
		if (Voxels == null)
			Voxels = new ushort[SideLength * SideLength * SideLength];
		return Voxels;
	}
}
