// Stand-in for Google Play Games (GooglePlayGames): the native pages are not there, so opening one
// writes a line.
namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();

		PlayGamesPlatform() { }

		public void ShowLeaderboardUI()
		{
			UnityEngine.Debug.Log("Google Play Games: leaderboard page");
		}

		public void ShowAchievementsUI()
		{
			UnityEngine.Debug.Log("Google Play Games: achievements page");
		}
	}
}
