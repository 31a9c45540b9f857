// The leaderboard against the example's board server, achievements, sharing, the scores service,
// level selection and recording a game's stats.
using System.Linq;
using System.Net.Http;
using NinjaMission;
using UnityEngine;
using Xunit;

/// <summary>
/// Board sends other players' scores straight to the board server at VelrinorBoard.url, and the
/// game's leaderboard is then checked against them. Replies come after the click, so checks wait
/// with Play.Until on the rank line before reading rows. Row flattens each row into its rank, name,
/// score and any badge. SavedMultiplier and FreshSignInRefused set up starting states: one saves
/// and restarts with the data kept, the other reloads Gameplay with the scores service refusing the
/// sign-in.
/// </summary>
public class LeaderboardAndAchievementTests
{
	static readonly HttpClient http = new HttpClient();
	const string ShareLine = "Share: Car Run: Playing this super fun game,Car Run. Try it: artwork file name";

	/// <summary>Another player's request to the board server, as their own game would send it.</summary>
	static void Board(string query)
	{
		// The url's trailing slash is trimmed so that exactly one slash joins it to the query;
		// Wait blocks until the server has answered, and a failed request throws here.
		http.GetStringAsync(VelrinorBoard.url.TrimEnd('/') + "/" + query).Wait();
	}

	static string Row(LBEntryStub row)
	{
		// Only an active badge counts, up before down; with neither the row has no suffix, and an
		// empty row reads as two spaces.
		string badge = row.upArrowRank.gameObject.activeInHierarchy ? " up " + row.upArrowRank.text
			: row.downArrowRank.gameObject.activeInHierarchy ? " down " + row.downArrowRank.text : "";
		return row.playerRank.text + " " + row.playerName.text + " " + row.playerScore.text + badge;
	}

	static void SavedMultiplier(int multiplier)
	{
		Play.Fresh();
		// The multiplier is saved and the game restarted with its data kept, so the value comes
		// back through the saved settings.
		GameController.multiplierGame = multiplier;
		Game.SaveGameSettings();
		Play.Fresh(keepData: true);
	}

	/// <summary>A fresh start where the scores service refuses the sign-in.</summary>
	static void FreshSignInRefused()
	{
		Play.Fresh();
		// The refusal is set before the service object is destroyed and the singleton cleared, so
		// the one made by reloading Gameplay is refused.
		Reign.ScoreManager.RefuseSignIn = "No account on this device";
		Object.Destroy(ScoresDemo.singleton.gameObject);
		ScoresDemo.singleton = null;
		Host.LoadScene("Gameplay");
		Host.Frame();
	}

	[Fact]
	public void TheLeaderboardShowsRanksRowsBadgesPagesTabsBoardsAndTheEditedName()
	{
		Play.Fresh();
		Board("submit?board=0&id=other&name=Other&score=5");
		Play.Do("Menu BtnPlayGame", "frames 150");
		LeaderboardScreen board = ScreenHandler.instance.leaderboardScreen;
		// The run scores 10, above Other's 5, so this player is first of two and the third row is
		// empty.
		Play.Until(() => board.rankText.text == "Rank 1 of 2");
		string me = VelrinorBoard.PlayerName;
		Assert.Equal(new[] { "1 " + me + " 10", "2 Other 5", "  " }, board.globalEntries.Take(3).Select(Row));

		// The next game over shows the top-% message from the rank now known.
		Play.Do("GameOver ButtonRestart", "frames 150");
		board = ScreenHandler.instance.leaderboardScreen;
		Play.Until(() => board.rankText.text == "Rank 1 of 2");
		Assert.Equal("You are in top 50% of the players.", ScreenHandler.instance.gameOverScreen.userMessageLabel.text);

		// Bea 30, Cal 40, Dee 20 and Eve 15 join and Other goes to 50, dropping this player from 1
		// to 6 of 6.
		foreach (string player in new[] { "b&name=Bea&score=30", "c&name=Cal&score=40", "d&name=Dee&score=20", "e&name=Eve&score=15", "other&score=5", "other&score=50" })
			Board("submit?board=0&id=" + player);
		// Opened, the screen loads the chase board.
		Play.Do("RenderingEngine chooseTab 4");
		Play.Until(() => board.rankText.text == "Rank 6 of 6");
		Assert.Equal(new[] { "1 Other 50 up 5", "2 Cal 40" }, board.globalEntries.Take(2).Select(Row));
		Play.Do("Leaderboard DownArrow");
		Play.Until(() => board.globalEntries[0].playerRank.text == "6");
		// Pages hold five rows, so rank 6 opens the second page with an empty row after it, and
		// the fall from 1 to 6 shows as down 5.
		Assert.Equal(new[] { "6 " + me + " 10 down 5", "  " }, board.globalEntries.Take(2).Select(Row));
		Play.Do("Leaderboard DownArrow");
		Play.Until(() => Play.Logged("Leaderboard: no rows past rank 6"));
		Play.Do("Leaderboard UpArrow");
		Play.Until(() => board.globalEntries[0].playerRank.text == "1");

		Play.Do("Leaderboard ButtonSocialClicked");
		Assert.True(Play.Active("Social") && Play.Active("SocialTab") && !Play.Active("Global") && !Play.Active("GlobalTab"));
		// The social tab shows this player with the two rows above, as nobody ranks below.
		Assert.Equal(new[] { "4 Dee 20", "5 Eve 15", "6 " + me + " 10 down 5" }, board.socialEntries.Select(Row));
		Play.Do("Leaderboard BtnGlobalClicked");
		Assert.True(Play.Active("Global") && Play.Active("GlobalTab") && !Play.Active("Social"));

		// The other board holds only this player, at 0; More opens the service's Level1 page, and
		// toggling back restores the chase board at 6 of 6.
		Play.Do("Leaderboard ToggleChasePursuitLeaderboard");
		Play.Until(() => board.rankText.text == "Rank 1 of 1");
		Assert.Equal("1 " + me + " 0", Row(board.globalEntries[0]));
		Play.Do("Leaderboard OnMoreButtonPressed");
		Assert.True(Play.Logged("Reign scores: leaderboard page Level1"));
		Play.Do("Leaderboard ToggleChasePursuitLeaderboard");
		Play.Until(() => board.rankText.text == "Rank 6 of 6");
		Assert.True(board.chaseLeaderboardShown);

		// A drop the game over records still shows when the new screen then opens at the same rank.
		Board("submit?board=0&id=f&name=Fay&score=60");
		Play.Do("Leaderboard ButtonRestart", "frames 150");
		board = ScreenHandler.instance.leaderboardScreen;
		Play.Until(() => board.rankText.text == "Rank 7 of 7");
		Board("submit?board=0&id=g&name=Gus&score=1");
		Play.Do("RenderingEngine chooseTab 4");
		Play.Until(() => board.rankText.text == "Rank 7 of 8");
		Play.Do("Leaderboard ButtonSocialClicked");
		Assert.Equal(new[] { "6 Eve 15", "7 " + me + " 10 down 1", "8 Gus 1" }, board.socialEntries.Select(Row));

		// Name and email are typed and submitted, and the log confirms the new name once the
		// server has answered.
		Play.Do("Leaderboard BtnEditNameLeaderboard", "type nameInput Alice", "type emailInput alice@example.com", "LBEdit ButtonLogin");
		Play.Until(() => Play.Logged("Leaderboard: name set to Alice"));
		Play.NoErrors();
		// After a restart with the data kept, the edit screen is filled again from the saved name
		// and email.
		Play.Fresh(keepData: true);
		Play.Do("RenderingEngine chooseTab 4", "Leaderboard BtnEditNameLeaderboard");
		Play.Until(() => ScreenHandler.instance.leaderboardScreen.rankText.text == "Rank 1 of 1");
		Assert.Equal("Alice", ScreenHandler.instance.leaderboardScreen.editScreen.nameInput.text);
		Assert.Equal("alice@example.com", ScreenHandler.instance.leaderboardScreen.editScreen.emailInput.text);

		// With the board server gone, a request writes a line and leaves the screen as it was.
		Scenes.Stop();
		Play.Do("LBEdit ButtonCancel", "Leaderboard ToggleChasePursuitLeaderboard");
		Play.Until(() => Play.Logged("Leaderboard request failed: "));
		Assert.Equal("Rank 1 of 1", ScreenHandler.instance.leaderboardScreen.rankText.text);
		Play.NoErrors();
	}

	[Fact]
	public void ThreeCoinsARunUnlockTheFirstAchievementAtTheFifthGameOver()
	{
		Play.Fresh();
		Play.Do("Menu BtnPlayGame", "frames 150");
		// Each run takes three coins and the saved multiplier grows by them, so the screen stays
		// closed through four game overs and five runs give 15 and only the first achievement.
		for (int run = 2; run <= 5; run++)
		{
			Assert.False(Play.Active("Achievements"));
			Play.Do("GameOver ButtonRestart", "frames 150");
		}
		Assert.Equal(15, PlayerPrefs.GetInt("multiplierGame"));
		Assert.True(Play.Active("Achievements"));
		Assert.Equal(new[] { true, false, false, false, false }, ScoresDemo.achievementsCompleted);
	}

	[Fact]
	public void AMultiplierOf32UnlocksThreeAchievementsEachPaidOnceAndSaved()
	{
		// Starting at 32, the run completes the first three achievements at once, and each is
		// reported one time.
		SavedMultiplier(32);
		Play.Do("Menu BtnPlayGame", "frames 150");
		Assert.True(Play.Active("Achievements"));
		Assert.Equal(new[] { true, true, true, false, false }, ScoresDemo.achievementsCompleted);
		Assert.Equal(3, Host.Log.Count(l => l == "Report Achievement Done: True"));

		int coins = Game.totalJewelsLeft;
		// The second claim of 0 pays nothing and 3 is not completed, so the three paid claims
		// bring 600 in all.
		Play.Do("Achievements ClaimAchievements 0", "Achievements ClaimAchievements 0", "Achievements ClaimAchievements 1",
			"Achievements ClaimAchievements 2", "Achievements ClaimAchievements 3");
		Assert.Equal(coins + 600, Game.totalJewelsLeft);
		Assert.Equal((coins + 600).ToString(), ScreenHandler.instance.achievementScreen.moneyLabel.text);
		Assert.Equal("Next", ScreenHandler.instance.achievementScreen.skipLabel.text);
		Play.Do("Achievements BtnSkipAchievementScreen");
		Assert.False(Play.Active("Achievements"));
		Play.NoErrors();

		PlayerPrefs.Save(); // as the host does when the program ends
		Play.Fresh(keepData: true);
		Assert.Equal(coins + 600, Game.totalJewelsLeft);
		Assert.Equal(new[] { true, true, true, false, false }, ScoresDemo.achievementsClaimed);
	}

	[Fact]
	public void TheNextLabelShowsOnceEveryRowOfTheGameOverScreenIsClaimed()
	{
		SavedMultiplier(55);
		Play.Do("Menu BtnPlayGame", "frames 150");
		// At 55 all five achievements are completed, so Next waits for the fifth claim.
		for (int i = 0; i < 4; i++)
			Play.Do("Achievements ClaimAchievements " + i);
		Assert.NotEqual("Next", ScreenHandler.instance.achievementScreen.skipLabel.text);
		Play.Do("Achievements ClaimAchievements 4");
		Assert.Equal("Next", ScreenHandler.instance.achievementScreen.skipLabel.text);
	}

	[Fact]
	public void TheScoresServiceSignsInReportsAndOpensItsPagesElseTheGamesOwnScreensOpen()
	{
		SavedMultiplier(32);
		Assert.True(ScoresDemo.singleton.isSignedIn);
		Assert.True(Play.Logged("Got Achievement count: 0"));
		// Signed in, the menu opens the service's own leaderboard and achievements pages and
		// Settings logs the service's button, so the game's own screens stay closed.
		Play.Do("Menu BtnLeaderboardScreen", "Menu BtnAchievementScreen", "Menu BtnSettingScreen");
		Assert.True(Play.Logged("Reign scores: leaderboard page Level1") && Play.Logged("Reign scores: achievements page"));
		Assert.True(Play.Logged("Reign scores: Google+ button for com.velrinor.ninjamission at"));
		Assert.False(Play.Active("Leaderboard") || Play.Active("MenuAchievements"));
		Play.Do("Settings OnBackButtonPressed", "Menu BtnPlayGame", "frames 150");
		string reported = null;
		// Level1 rows 1 to 5 are asked for; the callback has run by the next line, and the reply
		// ends with a tab and the score 10.
		Reign.ScoreManager.RequestScores("Level1", 1, 5, (scores, ok, error) => reported = scores);
		Assert.EndsWith("\t10", reported);

		// Signing in again hands back the reported achievements, which are marked completed.
		System.Array.Clear(ScoresDemo.achievementsCompleted);
		ScoresDemo.singleton.authenticateCallback(true, null);
		Assert.True(Play.Logged("Got Achievement count: 3"));
		Assert.Equal(new[] { true, true, true, false, false }, ScoresDemo.achievementsCompleted);
		Assert.Equal(1, PlayerPrefs.GetInt("achievementsCompleted2"));
		Play.NoErrors();

		FreshSignInRefused();
		Assert.False(ScoresDemo.singleton.isSignedIn);
		// With the sign-in refused, the menu opens the game's own leaderboard on tab 4 and its
		// achievements list, and no service page is logged.
		Play.Do("Menu BtnLeaderboardScreen");
		Assert.True(Play.Active("Leaderboard"));
		Assert.Equal(4, Game.currentTab);
		Play.Do("Leaderboard OnBackButtonPressed", "Menu BtnAchievementScreen");
		Assert.True(Play.Active("MenuAchievements"));
		Assert.Equal("Reach a multiplier of 55", GameObject.Find("4").GetComponent<AchievementStub>().descriptionText.text);
		Play.Do("MenuAchievements OnBackButtonPressed");
		Assert.False(Play.Active("MenuAchievements"));
		Assert.True(Play.Active("Menu"));
		Assert.False(Play.Logged("achievements page"));
	}

	[Fact]
	public void TheMenuGameOverLeaderboardSettingsAndShareScreenShareTheGameTextAndAScreenshot()
	{
		Play.Fresh();
		Game.gamesPlayed = 9;
		Game.SaveGameSettings();
		Play.Fresh(keepData: true);
		Play.Do("Menu BtnShareGame", "Menu BtnSettingScreen", "Settings BtnShareGame", "Settings OnBackButtonPressed",
			"Menu BtnPlayGame", "frames 150", "GameOver BtnShareGame", "RenderingEngine chooseTab 4", "Leaderboard BtnShareGame");
		Assert.True(Play.Active("Share")); // the tenth game
		Play.Do("Share BtnShareGame", "Share OnBackButtonPressed");
		Assert.False(Play.Active("Share"));
		Assert.Equal(5, Host.Log.Count(l => l == ShareLine));

		// Sharing with the picture adds the screenshot's name and size in brackets to that line.
		SocialDemo.shareAndSendPic();
		Assert.Equal(ShareLine + " [CarRunSC, 68 bytes]", Host.Log.Last());
		Play.NoErrors();
	}

	[Fact]
	public void LevelSelectionStepsThroughThreeMissionsAndOpensTheStoreGarageMenuAndGame()
	{
		Play.Fresh();
		Play.Do("Menu BtnLevelSelectionScreen");
		LevelSelectionScript levels = LevelSelectionScript.instance;
		Assert.False(Play.Active("Menu"));
		// Three presses right stop at mission 2, the last, with the right button hidden; three
		// presses left stop at 0 with the left one hidden.
		Play.Do("LevelSelect RightBtn", "LevelSelect RightBtn", "LevelSelect RightBtn");
		Assert.Equal(2, levels.currentMission);
		Assert.True(levels.leftBtn.gameObject.activeSelf && !levels.rightBtn.gameObject.activeSelf);
		Play.Do("LevelSelect LeftBtn", "LevelSelect LeftBtn", "LevelSelect LeftBtn");
		Assert.Equal(0, levels.currentMission);
		Assert.True(!levels.leftBtn.gameObject.activeSelf && levels.rightBtn.gameObject.activeSelf);

		Play.Do("LevelSelect OnBackButtonPressed");
		Assert.True(Play.Active("Menu") && !Play.Active("LevelSelect"));
		Play.Do("Menu BtnLevelSelectionScreen", "LevelSelect BtnStoreScreen");
		Assert.True(Play.Active("Store") && !Play.Active("LevelSelect"));
		Play.Do("Store OnBackButtonPressed", "Menu BtnLevelSelectionScreen", "LevelSelect BtnGarageScreen");
		Assert.True(Play.Active("Characters") && !Play.Active("LevelSelect") && !Play.Active("Store"));
		// Closing the garage goes back to the menu, and Play from level selection ends on the menu
		// of a reloaded scene.
		Play.Do("RenderingEngine closeButton", "Menu BtnLevelSelectionScreen", "LevelSelect BtnPlayGame");
		Assert.False(levels); // the Gameplay scene was loaded anew
		Assert.True(Play.Active("Menu") && !Play.Active("LevelSelect"));
		Play.NoErrors();
	}

	[Fact]
	public void UpdateStatsKeepsBestsAddsTotalsSubmitsSavesAndChecksAchievements()
	{
		Play.Fresh();
		GameController.multiplierGame = 20;
		// The same array goes in twice with three entries changed, so the expected bests are the
		// larger game's (40 over 30, 10 over 3) and some totals the sum of both (2 + 2 = 4).
		int[] stats = new int[23];
		stats[0] = 40;
		stats[1] = 10;
		stats[12] = 4;
		stats[5] = 2;
		stats[10] = 300;
		stats[21] = 100;
		stats[11] = 25;
		stats[22] = 5;
		Game.updateStats(stats);
		stats[0] = 30;
		stats[1] = 3;
		stats[12] = 0;
		Game.updateStats(stats);

		Assert.Equal(new[] { 40, 10, 9, 2, 4, 300, 400, 25, 40, 40, 12, 13 }, new[] { Game.bestScore, Game.bestEnemiesKilledSlidingBig,
			Game.totalEnemiesKilledSlidingBig, Game.bestEnemiesKilledSlidingSmall, Game.totalEnemiesKilledSlidingSmall, Game.bestDistanceGame,
			Game.totalDistance, Game.bestJewelGame, Game.totalJewelsLeft, Game.lifetimeJewels, Game.bestEnemiesKilledInAGame,
			GameController.totalOverallEnemiesKilled });
		Assert.Equal(new[] { true, true, false, false, false }, ScoresDemo.achievementsCompleted);
		LeaderboardScreen board = ScreenHandler.instance.leaderboardScreen;
		// The best of 40 reaches the board, so the wait ends only once its row shows 40.
		Play.Until(() => board.rankText.text == "Rank 1 of 1" && board.globalEntries[0].playerScore.text == "40");
		Play.NoErrors();

		Play.Fresh(keepData: true);
		Assert.Equal(40, Game.bestScore);
		Assert.Equal(400, Game.totalDistance);
		Assert.Equal(9, Game.totalEnemiesKilledSlidingBig);
	}
}
