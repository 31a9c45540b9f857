// Stand-in for Reign's scores (Reign): the settings ScoresDemo gives ScoreManager.Init. The stand-in
// reads the leaderboard and achievement ids and names; the other fields are kept as set.
using System;

namespace Reign
{
	public enum ScoreAPIs { ReignScores, GameCenter, GooglePlay }
	public enum LeaderboardSortOrders { HighestScore }
	public enum LeaderbaordScoreFormats { Numeric }
	public enum LeaderboardScoreTimeFormats { HourMinuteSecond }

	public class ScoreDesc
	{
		public string ReignScores_ServicesURL;
		public string ReignScores_GameKey;
		public string ReignScores_UserKey;
		public LeaderboardDesc[] LeaderboardDescs;
		public AchievementDesc[] AchievementDescs;
		public ScoreAPIs Editor_ScoreAPI;
		public string Editor_ReignScores_GameID;
		public ScoreAPIs WinRT_ScoreAPI;
		public string WinRT_ReignScores_GameID;
		public ScoreAPIs WP8_ScoreAPI;
		public string WP8_ReignScores_GameID;
		public ScoreAPIs BB10_ScoreAPI;
		public string BB10_ReignScores_GameID;
		public ScoreAPIs iOS_ScoreAPI;
		public string iOS_ReignScores_GameID;
		public ScoreAPIs Android_ScoreAPI;
		public string Android_ReignScores_GameID;
		public ScoreAPIs Win32_ScoreAPI;
		public string Win32_ReignScores_GameID;
		public ScoreAPIs OSX_ScoreAPI;
		public string OSX_ReignScores_GameID;
		public ScoreAPIs Linux_ScoreAPI;
		public string Linux_ReignScores_GameID;
	}

	public class LeaderboardDesc
	{
		public string ID;
		public string Desc;
		public LeaderboardSortOrders SortOrder;
		public LeaderbaordScoreFormats ScoreFormat;
		public int ScoreFormat_DecimalPlaces;
		public LeaderboardScoreTimeFormats ScoreTimeFormat;
		public Guid Editor_ReignScores_ID;
		public Guid WinRT_ReignScores_ID;
		public Guid WP8_ReignScores_ID;
		public Guid BB10_ReignScores_ID;
		public Guid iOS_ReignScores_ID;
		public string iOS_GameCenter_ID;
		public Guid Android_ReignScores_ID;
		public string Android_GooglePlay_ID;
		public string Android_GameCircle_ID;
		public Guid Win32_ReignScores_ID;
		public Guid OSX_ReignScores_ID;
		public Guid Linux_ReignScores_ID;
	}

	public class AchievementDesc
	{
		public string ID;
		public string Name;
		public string Desc;
		public int PercentCompletedAtValue;
		public bool IsIncremental;
		public Guid Editor_ReignScores_ID;
		public Guid WinRT_ReignScores_ID;
		public Guid WP8_ReignScores_ID;
		public Guid BB10_ReignScores_ID;
		public Guid iOS_ReignScores_ID;
		public string iOS_GameCenter_ID;
		public Guid Android_ReignScores_ID;
		public string Android_GooglePlay_ID;
		public string Android_GameCircle_ID;
		public Guid Win32_ReignScores_ID;
		public Guid OSX_ReignScores_ID;
		public Guid Linux_ReignScores_ID;
	}
}
