// Stand-in for Reign's scores (Reign): a local score service. Init calls back success; Authenticate
// signs in the local player (the machine's user name) unless a test set ScoreManager.RefuseSignIn to a
// message; reported scores (the best per leaderboard) and achievements are kept and handed back on
// request; the native pages and the Google+ button write a line.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Reign
{
	public class Achievement
	{
		public string ID;
		public string Name;
		public int PercentComplete;
	}

	public static class ScoreManager
	{
		// For tests only (nothing in the game sets it): when not null, sign-in is refused with this message.
		public static string RefuseSignIn;

		static ScoreDesc desc;
		static string player;
		static readonly Dictionary<string, float> bestScores = new Dictionary<string, float>();
		static readonly Dictionary<string, int> achievements = new Dictionary<string, int>();

		public static void Init(ScoreDesc desc, Action<bool, string> createdCallback, int x, int y, string packageName)
		{
			ScoreManager.desc = desc;
			player = null;
			bestScores.Clear();
			achievements.Clear();
			createdCallback(true, null);
		}

		public static void Authenticate(Action<bool, string> callback)
		{
			if (RefuseSignIn != null)
			{
				player = null;
				Debug.Log("Reign scores: sign-in refused: " + RefuseSignIn);
				callback(false, RefuseSignIn);
				return;
			}
			player = Environment.UserName;
			Debug.Log("Reign scores: signed in as " + player);
			callback(true, null);
		}

		public static void Logout()
		{
			Debug.Log("Reign scores: " + (player ?? "nobody") + " signed out");
			player = null;
		}

		public static void ReportScore(string leaderboardID, float score, Action<bool, string> callback)
		{
			string error = Check(leaderboardID);
			if (error == null)
			{
				float best;
				if (!bestScores.TryGetValue(leaderboardID, out best) || score > best)
					bestScores[leaderboardID] = score;
			}
			// The answer comes back on the next frame, as it would over the network.
			Host.NextFrame(() => callback(error == null, error));
		}

		// Lines "rank<TAB>player<TAB>score" from offset (1 = the top) for range rows: the local player's
		// best, the only one this service knows.
		public static void RequestScores(string leaderboardID, int offset, int range, Action<string, bool, string> callback)
		{
			string error = Check(leaderboardID);
			if (error != null)
			{
				callback(null, false, error);
				return;
			}
			float best;
			bool listed = bestScores.TryGetValue(leaderboardID, out best) && offset <= 1 && offset + range > 1;
			callback(listed ? "1\t" + player + "\t" + best : "", true, null);
		}

		public static void ReportAchievement(string achievementID, int percentComplete, Action<bool, string> callback)
		{
			string error = player == null ? "Not signed in" : null;
			if (error == null && (desc.AchievementDescs == null || !desc.AchievementDescs.Any(a => a.ID == achievementID)))
				error = "Unknown achievement " + achievementID;
			if (error == null)
			{
				int percent;
				achievements.TryGetValue(achievementID, out percent);
				achievements[achievementID] = Math.Max(percent, percentComplete);
			}
			callback(error == null, error);
		}

		public static void RequestAchievements(Action<Achievement[], bool, string> callback)
		{
			if (player == null)
			{
				callback(null, false, "Not signed in");
				return;
			}
			Achievement[] list = achievements.Select(a => new Achievement
			{
				ID = a.Key,
				Name = desc.AchievementDescs.First(d => d.ID == a.Key).Name,
				PercentComplete = a.Value
			}).ToArray();
			callback(list, true, null);
		}

		public static void ShowNativeScoresPage(string leaderboardID, Action<bool, string> callback)
		{
			string error = Check(leaderboardID);
			if (error == null)
				Debug.Log("Reign scores: leaderboard page " + leaderboardID);
			callback(error == null, error);
		}

		public static void ShowNativeAchievementsPage(Action<bool, string> callback)
		{
			if (player != null)
				Debug.Log("Reign scores: achievements page");
			callback(player != null, player == null ? "Not signed in" : null);
		}

		public static void GooglePlusUpdate(string packageName, int x, int y, bool visible, int size)
		{
			Debug.Log("Reign scores: Google+ button for " + packageName + " at " + x + "," + y + " size " + size + (visible ? " shown" : " hidden"));
		}

		public static void GooglePlusVisibility(bool visible)
		{
			Debug.Log("Reign scores: Google+ button " + (visible ? "shown" : "hidden"));
		}

		// Null when the player is signed in and Init was given that leaderboard, else the error message.
		static string Check(string leaderboardID)
		{
			if (player == null)
				return "Not signed in";
			if (desc.LeaderboardDescs == null || !desc.LeaderboardDescs.Any(l => l.ID == leaderboardID))
				return "Unknown leaderboard " + leaderboardID;
			return null;
		}
	}
}
