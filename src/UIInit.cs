using UnityEngine;

/// <summary>
/// Builds the touch UI of the local player.
/// </summary>
public class UIInit : MonoBehaviour
{
	public static UIInit Instance { get; private set; }

	/// <summary>
	/// The touch UI prefab of the player.
	/// </summary>
	public GameObject PlayerUIPrefab;
	/// <summary>
	/// The touch UI of the current player; SpawnDirector destroys it when the player goes.
	/// </summary>
	public GameObject NewUI;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Makes the touch UI under this object; its rotation panels turn the new player and tilt its camera.
	/// </summary>
	public void AddUISimply(vp_FPPlayerEventHandler player)
	{
		NewUI = Instantiate(PlayerUIPrefab);
		NewUI.transform.SetParent(transform);
		foreach(RotationPanel panel in NewUI.GetComponentsInChildren<RotationPanel>())
		{
			panel.player = player.transform;
			panel.chest = player.GetComponentInChildren<Camera>().transform;
		}
	}
}
