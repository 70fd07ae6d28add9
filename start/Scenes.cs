// The game's two scenes, built in code with the objects and inspector values Unity's scene files would hold
// (scenes and prefabs are not written as files here). The start and the tests register them with Register().
using System;
using System.IO;
using UnityEngine;

public static class Scenes
{
	/// <summary>The map server's base URL (ends in "/"): a file URL to the maps/ folder beside the program. LogIn.MapsURL is set from it.</summary>
	public static string MapsURL = new Uri(Path.Combine(AppContext.BaseDirectory, "maps") + Path.DirectorySeparatorChar).AbsoluteUri;

	/// <summary>The port the lobby server stand-in listens on at 127.0.0.1 (set by Program.Boot); the ListServer rows point at it.</summary>
	public static int LobbyPort;

	/// <summary>Registers scene 0 (the lobby) and scene 1 (the match level) with the engine stand-in.</summary>
	public static void Register()
	{
		Host.RegisterScene(0, "Lobby", BuildLobby);
		Host.RegisterScene(1, "Level", BuildLevel);
	}

	/// <summary>Scene 0, the lobby. Filled by the lobby scene issue (issue 4).</summary>
	static void BuildLobby()
	{
	}

	/// <summary>Scene 1, the match level. Filled by the match scene issue (issue 5).</summary>
	static void BuildLevel()
	{
	}
}
