// The scenes the host can load, and the board server the game's leaderboard talks to.
using LeaderboardService;
using UnityEngine;

public static class Scenes
{
	static BoardServer board;

	/// <summary>Starts the board server on a free port, points the game at it and registers the scenes.</summary>
	public static void Start()
	{
		if (board == null)
		{
			int port = BoardServer.FreePort();
			board = new BoardServer();
			board.Start(port);
			VelrinorBoard.url = "http://127.0.0.1:" + port + "/";
		}
		Host.RegisterScene("Gameplay", GameplayScene.Build);
		Host.RegisterScene("Run", RunScene.Build);
		Host.RegisterScene("Path", PathScene.Build);
	}

	public static bool Has(string name)
	{
		return name == "Gameplay" || name == "Run" || name == "Path";
	}

	public static void Stop()
	{
		board?.Stop();
		board = null;
	}
}
