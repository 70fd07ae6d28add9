/*
 * Holds a respawn count for each team, both starting at 21. RenewData copies the two counts into
 * their texts only when it is called.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The respawns left to each team.
/// </summary>
public class TeamRespawn : MonoBehaviour
{
	public static TeamRespawn Instance { get; private set; }

	public int RespawnTerror = 21, RespawnContra = 21;
	public Text RespawnTerrorText, RespawnContraText;

	void Awake()
	{
		Instance = this;
	}

	public void RenewData()
	{
		RespawnTerrorText.text = RespawnTerror.ToString();
		RespawnContraText.text = RespawnContra.ToString();
	}
}
