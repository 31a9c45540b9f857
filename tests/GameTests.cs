// The start, a run, pause, game over, restart and main menu, the back key, quitting, audio and the
// ads plumbing, as a user plays them in the example.
using System;
using System.IO;
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts with Play.Fresh, drives the game through Play.Do command strings (a screen and
/// a button, "frames n", "key Escape") and then checks active screens, Game fields, labels and log
/// lines. RunToTheObstacle and GameOverAfter bundle the steps that end a run, and two tests run
/// Program.Main on commands fed through standard input.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Reads the Text on the object found under that name.
	/// </summary>
	static string Label(string name)
	{
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	static void RunToTheObstacle()
	{
		// 150 frames after Play are enough for the run to hit the obstacle, and the assert stops
		// the test if the GameOver screen is not up.
		Play.Do("Menu BtnPlayGame", "frames 150");
		Assert.True(Play.Active("GameOver"));
	}

	/// <summary>A fresh game with that many games played before, one run, and the ads' half second.</summary>
	static void GameOverAfter(int gamesPlayed)
	{
		Play.Fresh();
		// Set after Fresh, so it counts the games before this run: 4 makes the coming game over
		// the fifth.
		Game.gamesPlayed = gamesPlayed;
		RunToTheObstacle();
		Play.Do("frames 30");
	}

	[Fact]
	public void TheStartShowsTheMenuPlaysMenuMusicAndStartsTheServices()
	{
		Play.Fresh();
		Console.SetIn(new StringReader("frames 2\nquit\n"));
		Assert.Equal(0, Program.Main(new string[0]));
		// Set back to false after Main so it does not carry into later steps.
		Host.RealTime = false;

		Assert.True(Play.Active("Menu"));
		Assert.False(Play.Active("HUD"));
		Assert.Equal(GameState.Ready, Game.gameState);
		Assert.True(AudioManager.instance.mainMenuMusic.isPlaying);
		Assert.False(AudioManager.instance.gameplayMusic.gameObject.activeSelf);
		Assert.True(ScoresDemo.singleton.isSignedIn);
		Assert.True(Play.Logged("OnInitialized: PASS"));
		Assert.NotNull(Reign.InAppPurchaseManager.MainInAppAPI);
		Assert.True(File.Exists(Path.Combine(Play.DataPath, "PlayerPrefs.txt")));
		Play.NoErrors();
	}

	[Fact]
	public void ARunScoresPicksUpCoinsMovesTheBackgroundOnAndEndsAtTheObstacle()
	{
		Play.Fresh();
		// A best of 4 is below the score at frame 80, which the BestScoreEffect check needs.
		Game.bestScore = 4;
		Color first = backgroundColorChange.instance.image.color;
		Play.Do("Menu BtnPlayGame");
		Assert.Equal(GameState.Running, Game.gameState);
		Assert.True(Play.Active("HUD"));
		Assert.False(Play.Active("Menu"));

		Play.Do("frames 80");
		int score = ScoreVelrinorManager.instance.score;
		// With the player at x = 42.7 the cast gives 42, so the score must be 41 or 42.
		int run = (int)PlayerMoveX.instance.transform.position.x;
		Assert.InRange(score, run - 1, run);
		Assert.Equal(score.ToString(), Label("scoreLabel"));
		Assert.Equal("3", Label("gameStarsLabel"));
		Assert.False(Play.Active("Coin5"));
		Assert.True(Play.Active("BestScoreEffect"));
		Assert.NotEqual(first, backgroundColorChange.instance.image.color);

		Play.Do("frames 70");
		Assert.Equal(GameState.GameOver, Game.gameState);
		Assert.Equal(0, PlayerMoveX.GameStatus);
		Play.NoErrors();
	}

	[Fact]
	public void PauseStopsTimeAndMutesThenResumeCountsDownOnRealTime()
	{
		Play.Fresh();
		Play.Do("Menu BtnPlayGame", "frames 20", "HUD ButtonPauseGame");
		Assert.True(Play.Active("Pause"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(GameState.Paused, Game.gameState);
		// Only sources on active objects are found, and each of them must be muted.
		Assert.All(UnityEngine.Object.FindObjectsOfType<AudioSource>(), a => Assert.True(a.mute));
		float x = PlayerMoveX.instance.transform.position.x;
		Play.Do("frames 20");
		Assert.Equal(x, PlayerMoveX.instance.transform.position.x);

		Play.Do("Pause BtnResumeGame");
		// The label is read right after Resume, then each change is added until timeScale leaves 0
		// or 110 frames pass, so the list must be exactly 3, 2, 1 with nothing missed or repeated.
		var counted = new System.Collections.Generic.List<string> { Label("resumeTimeLabel") };
		for (int i = 0; i < 110 && Time.timeScale == 0f; i++)
		{
			Play.Do("frames 1");
			if (Play.Active("resumeTimeLabel") && counted.Last() != Label("resumeTimeLabel"))
				counted.Add(Label("resumeTimeLabel"));
		}
		Assert.Equal(new[] { "3", "2", "1" }, counted);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(GameState.Running, Game.gameState);
		Assert.All(UnityEngine.Object.FindObjectsOfType<AudioSource>(), a => Assert.False(a.mute));

		Play.Do("HUD ButtonPauseGame", "Pause ToggleMusicButton");
		Assert.Equal(-1, PlayerPrefs.GetInt("musicMuted"));
		Assert.True(AudioManager.instance.gameplayMusic.mute);
		Play.NoErrors();
	}

	[Fact]
	public void GameOverBanksTheRunAndSendsTheScoreToTheBoard()
	{
		Play.Fresh();
		RunToTheObstacle();
		// A frame after the GameOver screen the run is banked, and from a fresh start its score is
		// also the best.
		Play.Do("frames 1");
		int score = ScoreVelrinorManager.instance.score;
		Assert.Equal(1, Game.gamesPlayed);
		Assert.Equal(1, PlayerPrefs.GetInt("gamesPlayed"));
		Assert.Equal(score.ToString(), Label("currentScoreLabel"));
		Assert.Equal(score.ToString(), Label("bestScoreLabel"));
		Assert.Equal("High Score", Label("missionTypeLabel"));
		Assert.Equal("3", Label("totalStarsLabel"));
		Assert.Equal(3, Game.totalJewelsLeft);
		Assert.Equal(1, Game.sessionTotalGamesPlayed);
		Assert.Equal(score, Game.dayBestScore);
		// The daily rank comes later than the game over, so Play.Until waits for it.
		Play.Until(() => VelrinorBoard.instance.dailyRank == "1/1");
		Play.NoErrors();
	}

	[Fact]
	public void EveryFifthGameAsksForARatingEveryTenthForAShareAndPastTenTheInterstitialShows()
	{
		GameOverAfter(4);
		Assert.True(Play.Active("Review"));
		Assert.False(Play.Active("Share"));

		// The tenth game is a multiple of ten, so Share shows, but it is not past ten, so no video
		// ad plays yet.
		GameOverAfter(9);
		Assert.True(Play.Active("Share"));
		Assert.False(Play.Logged("Unity Ads: ad 'video'"));

		GameOverAfter(17);
		Assert.True(Play.Logged("Unity Ads: ad 'video' shown to the end"));
	}

	[Fact]
	public void RestartGoesStraightIntoANewRunAndMainMenuGoesHome()
	{
		Play.Fresh();
		RunToTheObstacle();
		// Restart skips the menu, and the coin total is still the 3 banked at the game over.
		Play.Do("GameOver ButtonRestart", "frames 2");
		Assert.Equal(GameState.Running, Game.gameState);
		Assert.True(Play.Active("HUD"));
		Assert.Equal(3, Game.totalJewelsLeft);

		Play.Do("HUD ButtonPauseGame", "Pause BtnRestartGame", "frames 2");
		Assert.Equal(GameState.Running, Game.gameState);
		Assert.Equal(1f, Time.timeScale);

		Play.Do("HUD ButtonPauseGame", "Pause BtnMainMenu", "frames 2");
		Assert.True(Play.Active("Menu"));
		Assert.Equal(GameState.Ready, Game.gameState);
		Assert.Equal(1f, Time.timeScale);

		RunToTheObstacle();
		// chooseTab 4 opens the leaderboard over the game over, and its Restart and Main Menu lead
		// where the GameOver ones do.
		Play.Do("RenderingEngine chooseTab 4", "Leaderboard ButtonRestart", "frames 2");
		Assert.True(Play.Active("HUD"));
		Play.Do("frames 150", "RenderingEngine chooseTab 4", "Leaderboard ButtonMainMenu", "frames 2");
		Assert.True(Play.Active("Menu"));
		Play.NoErrors();
	}

	[Fact]
	public void TheBackKeyClosesTheTopmostThing()
	{
		Play.Fresh();
		Play.Do("key Escape");
		Assert.True(Play.Active("Quit"));
		Play.Do("key Escape");
		Assert.False(Play.Active("Quit"));

		Play.Do("Menu BtnStoreScreen", "key Escape");
		Assert.False(Play.Active("Store"));
		Assert.Equal(0, Game.currentTab);
		// Once Settings is closed by its own back button, Escape on the menu opens Quit again.
		Play.Do("Menu BtnSettingScreen", "Settings OnBackButtonPressed", "key Escape");
		Assert.True(Play.Active("Quit"));
		Play.Do("key Escape");

		ScreenHandler.instance.popupScreen.SetPopup(155, "Go home?");
		Play.Do("key Escape", "frames 2");
		Assert.False(Play.Active("Popup"));

		Play.Do("Menu BtnPlayGame", "frames 5", "key Escape");
		Assert.True(Play.Active("Pause"));
		Assert.Equal(0f, Time.timeScale);
		Play.Do("key Escape");
		Assert.False(Play.Active("Pause"));
		Assert.Equal("3", GameObject.Find("resumeTimeLabel").GetComponent<Text>().text);

		// Each countdown gets 120 frames, and Review is then raised by hand during the run.
		Play.Do("frames 120", "HUD ButtonPauseGame", "Pause BtnResumeGame", "frames 120");
		ScreenHandler.instance.reviewGameScreen.SetActive(true);
		Play.Do("key Escape");
		Assert.False(Play.Active("Review"));
		Play.Do("key Escape");
		Assert.True(Play.Active("Pause"));

		// Escape resumes, 250 frames end the run at the obstacle, and the last Escape must leave
		// the menu showing.
		Play.Do("key Escape", "frames 250", "key Escape", "frames 2");
		Assert.True(Play.Active("Menu"));

		// Saved at game over, the run goes on and the back key pauses it.
		RunToTheObstacle();
		ScreenHandler.instance.popupScreen.SetPopup(153, "Save me?");
		Play.Do("Popup yesButton", "key Escape");
		Assert.True(Play.Active("Pause"));
		Play.NoErrors();
	}

	[Fact]
	public void TheQuitScreensQuitEndsTheProgramAndSavesWhileBackHidesIt()
	{
		Play.Fresh();
		Play.Do("key Escape", "Quit OnBackbuttonPressed");
		Assert.False(Play.Active("Quit"));

		// Play after quit must have no effect, so the state stays Ready.
		Console.SetIn(new StringReader("key Escape\nQuit BtnQuitGame\nMenu BtnPlayGame\n"));
		Assert.Equal(0, Program.Main(new string[0]));
		Host.RealTime = false;
		Assert.True(Host.QuitRequested);
		Assert.Equal(GameState.Ready, Game.gameState);
		Assert.True(File.Exists(Path.Combine(Play.DataPath, "PlayerPrefs.txt")));
	}

	[Fact]
	public void MusicFollowsTheScreenAndTheMuteRulesHold()
	{
		Play.Fresh();
		AudioManager audio = AudioManager.instance;
		Play.Do("Menu BtnPlayGame");
		Assert.True(audio.gameplayMusic.isPlaying);
		Assert.False(audio.mainMenuMusic.gameObject.activeSelf);

		Play.Do("frames 150");
		Assert.False(audio.gameplayMusic.gameObject.activeSelf);
		Assert.True(audio.bird.isPlaying);

		// The index is 0 while every coin source is idle and 1 once coin[0] plays, so a busy
		// source is passed over.
		Assert.Equal(0, audio.freeCoinSoundIndex());
		audio.coin[0].Play();
		Assert.Equal(1, audio.freeCoinSoundIndex());

		// Back on the menu through restart, pause and Main Menu, one Settings toggle mutes the
		// music, button and coin sounds together.
		Play.Do("GameOver ButtonRestart", "frames 2", "HUD ButtonPauseGame", "Pause BtnMainMenu", "frames 2", "Menu BtnSettingScreen", "Settings ToggleMusicButton");
		Assert.True(audio.mainMenuMusic.mute && audio.button.mute && audio.coin[2].mute);
		Play.Do("Settings ToggleMusicButton");
		Assert.False(audio.mainMenuMusic.mute || audio.button.mute);
		Play.NoErrors();
	}

	[Fact]
	public void TheBannerHidesDuringARunAndTheInterstitialFallsBackToChartboost()
	{
		Play.Fresh();
		Play.Do("Menu BtnPlayGame");
		Assert.False(Advertisement.Banner.isShowing);
		Play.Do("frames 150");
		Assert.True(Advertisement.Banner.isShowing);

		Play.Fresh();
		// With adsRemoved at 1 there is no banner and no Unity Ads line, even at the eighteenth
		// game.
		Game.adsRemoved = 1;
		Game.gamesPlayed = 17;
		RunToTheObstacle();
		Play.Do("frames 30");
		Assert.False(Advertisement.Banner.isShowing);
		Assert.False(Play.Logged("Unity Ads: ad"));

		Play.Fresh();
		// With NoFill, Unity Ads has nothing to show, so a Chartboost interstitial is left ready
		// instead.
		Advertisement.NoFill = true;
		Game.gamesPlayed = 17;
		RunToTheObstacle();
		Play.Do("frames 30");
		Assert.True(Chartboost.hasInterstitial(CBLocation.HomeScreen));
		// With the saved count raised to 23, the next game over shows that interstitial and uses
		// it up.
		PlayerPrefs.SetInt("gamesPlayed", 23);
		Play.Do("GameOver ButtonRestart", "frames 150", "frames 30");
		Assert.True(Play.Logged("Chartboost: interstitial shown"));
		Assert.False(Chartboost.hasInterstitial(CBLocation.HomeScreen));
	}
}
