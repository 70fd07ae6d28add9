using UnityEngine;

/// <summary>
/// Shows the player's achievements in the match.
/// </summary>
public class Achivments : MonoBehaviour
{
	public static Achivments Instance { get; private set; }

	/// <summary>
	/// The achievement shown.
	/// </summary>
	public GameObject AchivmentGO;

	void Awake()
	{
		Instance = this;
	}

	public void ClearAchivments()
	{
		AchivmentGO.SetActive(false);
	}
}
