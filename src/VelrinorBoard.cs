using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// The game's leaderboard client. Sends the player's score to the board server at url and fills a
/// LeaderboardScreen: the rank text, the global rows from the top, the social rows around the player
/// and the rank change badges. Each request runs in a coroutine that waits on the HTTP task; a
/// failed request writes a line and leaves the screen as it was.
/// </summary>
public class VelrinorBoard : MonoBehaviour
{
	public static VelrinorBoard instance;

	// Address of the board server.
	public static string url = "http://127.0.0.1:5540/";

	// "rank/total" from the last score sent, empty until the board has answered once; kept across
	// scene loads, as the next run's game-over screen reads it.
	public string dailyRank = lastDailyRank;
	static string lastDailyRank = string.Empty;

	static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

	// First rank shown in each screen's global rows.
	Dictionary<LeaderboardScreen, int> firstGlobalRank = new Dictionary<LeaderboardScreen, int>();

	public static string PlayerName
	{
		get { return PlayerPrefs.GetString("lbPlayerName", "Player " + PlayerId.Substring(0, 4)); }
		set { PlayerPrefs.SetString("lbPlayerName", value); }
	}

	public static string EmailId
	{
		get { return PlayerPrefs.GetString("lbEmailId", string.Empty); }
		set { PlayerPrefs.SetString("lbEmailId", value); }
	}

	// Made once, the player's key on the board server.
	static string PlayerId
	{
		get
		{
			string id = PlayerPrefs.GetString("lbPlayerId", string.Empty);
			if (id == string.Empty)
			{
				id = Guid.NewGuid().ToString("N");
				PlayerPrefs.SetString("lbPlayerId", id);
				PlayerPrefs.Save();
			}
			return id;
		}
	}

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Sends the score (the board keeps the best), then shows the rank and the rows from the top.
	/// </summary>
	public void SubmitScore(LeaderboardScreen screen, int score, int board)
	{
		StartCoroutine(Submit(screen, score, board));
	}

	/// <summary>
	/// Pages the global rows down (true) or up (false) by one screenful; not above the top, nor past
	/// the last row.
	/// </summary>
	public void fetchNextScore(LeaderboardScreen screen, int board, bool autoLoadNextPage)
	{
		int rows = screen.globalEntries.Length;
		int first;
		if (!firstGlobalRank.TryGetValue(screen, out first))
		{
			first = 1;
		}
		int next = autoLoadNextPage ? first + rows : Mathf.Max(1, first - rows);
		if (next == first)
		{
			return;
		}
		StartCoroutine(Page(screen, board, next));
	}

	public void updateNameEmailId(string name, string email)
	{
		PlayerName = name;
		EmailId = email;
		PlayerPrefs.Save();
		StartCoroutine(Rename(name, email));
	}

	IEnumerator Submit(LeaderboardScreen screen, int score, int board)
	{
		Task<string> sent = Get("submit?board=" + board + "&id=" + Uri.EscapeDataString(PlayerId)
			+ "&name=" + Uri.EscapeDataString(PlayerName) + "&score=" + score);
		while (!sent.IsCompleted)
			yield return null;
		if (Failed(sent))
			yield break;

		// "rank<TAB>total<TAB>change"
		string[] mine = sent.Result.Trim().Split('\t');
		int rank = int.Parse(mine[0]);
		int total = int.Parse(mine[1]);

		if (screen)
		{
			int around = screen.socialEntries.Length;
			int aroundFirst = Mathf.Max(1, Mathf.Min(rank - around / 2, total - around + 1));
			Task<string> top = Get(RowsQuery(board, 1, screen.globalEntries.Length));
			Task<string> near = Get(RowsQuery(board, aroundFirst, around));
			while (!top.IsCompleted || !near.IsCompleted)
				yield return null;
			if (Failed(top) || Failed(near))
				yield break;

			screen.UpdateRankText("Rank " + rank + " of " + total);
			Fill(screen.globalEntries, top.Result);
			Fill(screen.socialEntries, near.Result);
			firstGlobalRank[screen] = 1;
		}
		dailyRank = lastDailyRank = rank + "/" + total;
	}

	IEnumerator Page(LeaderboardScreen screen, int board, int first)
	{
		Task<string> rows = Get(RowsQuery(board, first, screen.globalEntries.Length));
		while (!rows.IsCompleted)
			yield return null;
		if (Failed(rows))
			yield break;

		int total = int.Parse(rows.Result.Split('\n')[0]);
		if (first > total)
		{
			Debug.Log("Leaderboard: no rows past rank " + total);
			yield break;
		}
		Fill(screen.globalEntries, rows.Result);
		firstGlobalRank[screen] = first;
	}

	IEnumerator Rename(string name, string email)
	{
		Task<string> sent = Get("rename?id=" + Uri.EscapeDataString(PlayerId) + "&name=" + Uri.EscapeDataString(name)
			+ "&email=" + Uri.EscapeDataString(email));
		while (!sent.IsCompleted)
			yield return null;
		if (Failed(sent))
			yield break;
		Debug.Log("Leaderboard: name set to " + name);
	}

	/// <summary>
	/// Fills the rows from a reply of "total" then "rank<TAB>name<TAB>score<TAB>change" lines; rows
	/// past the reply's end are emptied.
	/// </summary>
	static void Fill(LBEntryStub[] entries, string reply)
	{
		string[] lines = reply.Trim().Split('\n');
		for (int i = 0; i < entries.Length; i++)
		{
			entries[i].ResetUpdateRanks();
			if (i + 1 < lines.Length)
			{
				string[] row = lines[i + 1].Split('\t');
				entries[i].UpdateValue(int.Parse(row[0]), row[1], int.Parse(row[2]));
				entries[i].UpdateRanks(int.Parse(row[3]));
			}
			else
			{
				entries[i].UpdateString(string.Empty, string.Empty, string.Empty);
			}
		}
	}

	static string RowsQuery(int board, int first, int count)
	{
		return "rows?board=" + board + "&from=" + first + "&count=" + count;
	}

	static Task<string> Get(string request)
	{
		return client.GetStringAsync(url.TrimEnd('/') + "/" + request);
	}

	static bool Failed(Task<string> task)
	{
		if (task.Status == TaskStatus.RanToCompletion)
		{
			return false;
		}
		string reason = task.IsCanceled ? "timed out" : task.Exception.GetBaseException().Message;
		Debug.Log("Leaderboard request failed: " + reason);
		return true;
	}
}
