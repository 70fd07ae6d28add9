// Stand-in for the voxel engine's VoxelInfo, not rebuilt here: a chunk and the index of one of its voxels.
public class VoxelInfo
{
	readonly Chunk chunk;
	readonly int x, y, z;

	internal VoxelInfo(Chunk chunk, int x, int y, int z)
	{
		this.chunk = chunk;
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public ushort GetVoxel()
	{
		return chunk.GetVoxel(x, y, z);
	}
}
