using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

/// <summary>
/// Sends the game's custom events to Unity Analytics, one event per call, with its arguments.
/// </summary>
public class AnalyticsDemo : MonoBehaviour {

	public static AnalyticsDemo instance;

	void Awake () {
		instance = this;
	}

	void OnDestroy () {
		if (instance == this) {
			instance = null;
		}
	}

	// "Mission_Failed" or "Mission_Completed".
	public void MissionOverAnalytic (string missionResult) {
		Analytics.CustomEvent ("MissionOver", new Dictionary<string, object> {
			{ "result", missionResult }
		});
	}

	// "Game_Start" or "Tutorial_Level".
	public void MissionsAnalytic (string mission) {
		Analytics.CustomEvent ("Missions", new Dictionary<string, object> {
			{ "mission", mission }
		});
	}

	public void LeaderboardAnalytic (string leaderboard, int score) {
		Analytics.CustomEvent ("Leaderboard", new Dictionary<string, object> {
			{ "leaderboard", leaderboard },
			{ "score", score }
		});
	}

	// A store action, e.g. "Remove_Ads" or "Watch_Video_Ad".
	public void SendAnalyticsResult (string result) {
		Analytics.CustomEvent ("StoreAction", new Dictionary<string, object> {
			{ "action", result }
		});
	}
}
