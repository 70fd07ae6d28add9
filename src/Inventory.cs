using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on the object tagged "Engine": the death panel, and the packing of item lists for the lobby server.
/// </summary>
public class Inventory : MonoBehaviour
{
	public GameObject DeathPanel;

	/// <summary>
	/// Two bytes each, low byte first.
	/// </summary>
	public static byte[] GetBytes(List<ushort> values)
	{
		byte[] bytes = new byte[values.Count * 2];
		for(int i = 0; i < values.Count; i++)
		{
			bytes[2 * i] = (byte)values[i];
			bytes[2 * i + 1] = (byte)(values[i] >> 8);
		}
		return bytes;
	}
}
