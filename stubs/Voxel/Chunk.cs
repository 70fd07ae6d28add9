// Stand-in for the voxel engine's chunk, not rebuilt here: a cube of SideLength³ voxels from its position; voxel
// (x, y, z) fills the unit cube at position + (x, y, z). 0 is empty.
using UnityEngine;

public class Chunk : MonoBehaviour
{
	internal const int SideLength = 16;
	/// <summary>Voxel (x, y, z) at x + SideLength * (y + SideLength * z).</summary>
	ushort[] voxels = new ushort[SideLength * SideLength * SideLength];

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
		return voxels[x + SideLength * (y + SideLength * z)];
	}

	public void SetVoxel(int x, int y, int z, ushort voxel)
	{
		voxels[x + SideLength * (y + SideLength * z)] = voxel;
	}
}
