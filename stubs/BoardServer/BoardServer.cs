// Stand-in for the maker's leaderboard server (which cannot be had): a small HTTP server on
// http://127.0.0.1:PORT/ that keeps boards 0 (chase) and 1 (pursuit) in memory. Each player (by id)
// keeps a name, an e-mail and, per board, the best score; rows are ranked by score, descending (an
// equal score ranks below the one that reached it first). Plain-text protocol, GET with a query
// string, UTF-8 lines back with tab-separated fields:
//   /submit?board=B&id=ID&name=NAME&score=S  records S if it beats the player's best (a new player
//        joins with S) and replies one line "rank<TAB>total<TAB>change"; change is the rank the player
//        had at their previous submit on that board minus the rank now (0 the first time); a submit
//        that leaves the rank as it was keeps the last change.
//   /rows?board=B&from=R&count=N  replies a line "total", then one line per row for ranks R..R+N-1
//        that exist: "rank<TAB>name<TAB>score<TAB>change", change being the one that player's last
//        submit replied.
//   /rename?id=ID&name=NAME&email=EMAIL  sets the player's name and e-mail on both boards; replies "ok".
// A missing or bad parameter, or an unknown path, replies 400 with "error<TAB>message".
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace LeaderboardService
{
	public class BoardServer
	{
		class Player
		{
			public string name = "";
			public string email = "";
		}

		class Entry
		{
			public string id;
			public int score;
			public long reached;
			public int previousRank;
			public int change;
		}

		readonly object gate = new object();
		readonly Dictionary<string, Player> players = new Dictionary<string, Player>();
		readonly List<Entry>[] boards = { new List<Entry>(), new List<Entry>() };
		long clock;
		HttpListener listener;

		// A port on 127.0.0.1 that nothing listens on now.
		public static int FreePort()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		public void Start(int port)
		{
			listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Task.Run(Serve);
		}

		public void Stop()
		{
			if (listener == null)
				return;
			listener.Close();
			listener = null;
		}

		async Task Serve()
		{
			HttpListener running = listener;
			while (running.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = await running.GetContextAsync();
				}
				catch (Exception)
				{
					return; // stopped
				}
				int status = 200;
				string reply;
				try
				{
					lock (gate)
						reply = Answer(context.Request.Url.AbsolutePath, context.Request.QueryString);
				}
				catch (ArgumentException e)
				{
					status = 400;
					reply = "error\t" + e.Message + "\n";
				}
				try
				{
					byte[] body = Encoding.UTF8.GetBytes(reply);
					context.Response.StatusCode = status;
					context.Response.ContentType = "text/plain; charset=utf-8";
					context.Response.ContentLength64 = body.Length;
					context.Response.OutputStream.Write(body, 0, body.Length);
					context.Response.Close();
				}
				catch (Exception)
				{
					// the client went away; serve the next one
				}
			}
		}

		string Answer(string path, NameValueCollection query)
		{
			switch (path)
			{
				case "/submit":
				{
					List<Entry> board = Board(query);
					string id = Text(query, "id");
					Player player = PlayerOf(id);
					string name = query["name"];
					if (!string.IsNullOrEmpty(name))
						player.name = Clean(name);
					int score = Number(query, "score");
					Entry entry = board.Find(e => e.id == id);
					if (entry == null)
					{
						entry = new Entry { id = id, score = score, reached = clock++ };
						board.Add(entry);
					}
					else if (score > entry.score)
					{
						entry.score = score;
						entry.reached = clock++;
					}
					Rank(board);
					int rank = board.IndexOf(entry) + 1;
					if (entry.previousRank != rank)
						entry.change = entry.previousRank == 0 ? 0 : entry.previousRank - rank;
					entry.previousRank = rank;
					return rank + "\t" + board.Count + "\t" + entry.change + "\n";
				}
				case "/rows":
				{
					List<Entry> board = Board(query);
					int from = Number(query, "from");
					int count = Number(query, "count");
					if (from < 1 || count < 0)
						throw new ArgumentException("from must be 1 or more, count 0 or more");
					StringBuilder reply = new StringBuilder();
					reply.Append(board.Count).Append('\n');
					for (int rank = from; rank < from + count && rank <= board.Count; rank++)
					{
						Entry entry = board[rank - 1];
						reply.Append(rank).Append('\t').Append(players[entry.id].name).Append('\t')
							.Append(entry.score).Append('\t').Append(entry.change).Append('\n');
					}
					return reply.ToString();
				}
				case "/rename":
				{
					Player player = PlayerOf(Text(query, "id"));
					player.name = Clean(query["name"] ?? "");
					player.email = Clean(query["email"] ?? "");
					return "ok\n";
				}
				default:
					throw new ArgumentException("unknown request " + path);
			}
		}

		List<Entry> Board(NameValueCollection query)
		{
			int board = Number(query, "board");
			if (board < 0 || board >= boards.Length)
				throw new ArgumentException("no board " + board);
			return boards[board];
		}

		Player PlayerOf(string id)
		{
			Player player;
			if (!players.TryGetValue(id, out player))
				players[id] = player = new Player();
			return player;
		}

		static void Rank(List<Entry> board)
		{
			List<Entry> ranked = board.OrderByDescending(e => e.score).ThenBy(e => e.reached).ToList();
			board.Clear();
			board.AddRange(ranked);
		}

		static string Text(NameValueCollection query, string key)
		{
			string value = query[key];
			if (string.IsNullOrEmpty(value))
				throw new ArgumentException("missing " + key);
			return value;
		}

		static int Number(NameValueCollection query, string key)
		{
			int value;
			if (!int.TryParse(Text(query, key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
				throw new ArgumentException(key + " is not a number");
			return value;
		}

		// Tabs and line breaks would split the reply's fields and lines.
		static string Clean(string text)
		{
			return text.Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
		}
	}
}
