using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The creatures left in the Survival wave.
/// </summary>
public class ZombieWave : MonoBehaviour
{
	public static ZombieWave Instance { get; private set; }

	public int ZombieCount;
	public Text ZombieCountText;

	void Awake()
	{
		Instance = this;
	}

	public void RenewData()
	{
		ZombieCountText.text = ZombieCount.ToString();
	}
}
