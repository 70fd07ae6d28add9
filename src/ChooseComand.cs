using UnityEngine;

/// <summary>
/// The team choice that starts the match for this player.
/// </summary>
public class ChooseComand : MonoBehaviour
{
	public static ChooseComand Instance { get; private set; }

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// A team button: "Terror" or "Contra". The spawn waits for the master's answer.
	/// </summary>
	public void ChooseTeam(string team)
	{
		GameInfo.PlayerID = team;
		SpawnDirector.Instance.CheckSpawnMaster();
	}

	public void Hide()
	{
		transform.localScale = Vector3.zero;
	}
}
