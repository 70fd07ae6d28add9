using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The leaderboard: the players in the match.
/// </summary>
public class LeedBoard : MonoBehaviour
{
	public static LeedBoard Instance { get; private set; }

	public List<string> Players = new List<string>();

	void Awake()
	{
		Instance = this;
	}

	public void AddPlayerToLeedboard(string playerName)
	{
		if(!Players.Contains(playerName))
		{
			Players.Add(playerName);
		}
	}
}
