using UnityEngine;

/// <summary>
/// The end-of-round team win screen.
/// </summary>
public class TeamWin : MonoBehaviour
{
	public static TeamWin Instance { get; private set; }

	public Canvas TeamWinCanv;

	void Awake()
	{
		Instance = this;
	}
}
