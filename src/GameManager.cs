/*
 * Drives one play session. It sets the game state at scene start, starts the player and HUD,
 * handles pause and a counted resume, and on game over records the run, submits the score and may
 * show an ad or a rating prompt. Pausing freezes Time.timeScale, so the resume countdown in Update
 * measures real time instead. Most work goes through other singletons, so ScreenHandler,
 * AudioManager, the score manager and HudScreen must exist before these methods run.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake and cleared in OnDestroy.
	/// </summary>
	public static GameManager instance;

	public GameState gameState;

	internal bool isGameOver;

	/// <summary>
	/// Countdown state shared by ResumeGameDelayed and Update; times are in seconds of real time.
	/// </summary>
	float startTime = -1;
	float delay = -1;
	bool canEvaluate;

	int steps = 0;
	int stepCount = 0;


	internal bool timeUp;

    bool tutorialLevel;
    public int tutorialState = -1;
	// Use this for initialization
	void Awake () {
		instance = this;
	}
	
	void Start () {
        // After a restart the play-button handler runs at once, instead of leaving the game in the
        // Ready state.
        if (Game.lastState == GameState.Restart)
        {
            ScreenHandler.instance.mainMenuScreen.BtnPlayGame();
        }
        else {
            Game.SetState(GameState.Ready);
        }

        try
        {
            // The sleep timeout is set in seconds, and any exception from the platform is
            // swallowed so that startup continues.
            Screen.sleepTimeout = 120;
        }
        catch { }


        // Gameplay music starts first, then every source in the scene gets the stored mute
        // setting.
        if (AudioManager.instance != null) {
			AudioManager.instance.PlayGameplaySTK();
			AudioManager.instance.MuteGamePlayWhenAudioIsStopped();
		}
	}

	/// <summary>
	/// True means the run failed and goes through the full game-over flow; false means the mission
	/// was completed and only hides the gameplay screen.
	/// </summary>
	internal void GameOver(bool mGameOver){
		Game.SetState (GameState.GameOver);
		isGameOver = mGameOver;

		if (isGameOver) {
			EnableGameOverScreens ();
			if (AnalyticsDemo.instance != null) {
				AnalyticsDemo.instance.MissionOverAnalytic("Mission_Failed");
			}
		} else {
			ScreenHandler.instance.gameplayScreen.SetActive(false);

			if (AnalyticsDemo.instance != null) {
				AnalyticsDemo.instance.MissionOverAnalytic("Mission_Completed");
			}
		}
    }
	internal void EnableGameOverScreens(){
		// The played count is saved here because showads reads it to space out ads and prompts.
		Game.gamesPlayed++;
		Game.SaveGamesPlayed ();

		
				ScreenHandler.instance.gameplayScreen.SetActive(false);

        ScreenHandler.instance.EnableGameoverSceen();

        int distance = ScoreVelrinorManager.instance.score;

		AudioManager.instance.PlayGameOverTimeUp ();
       

        

		// Family 0 is passed as 1 to ScoresDemo and as 0 to the other leaderboard submission.
		int differentLeaderboardFamily = 0;

        if (ScoresDemo.singleton)
        {
            ScoresDemo.singleton.ReportScoreButton_Clicked(differentLeaderboardFamily+1, distance, ScreenHandler.instance.leaderboardScreen.GetComponent<LeaderboardScreen>());
        }
		VelrinorBoard.instance.SubmitScore (ScreenHandler.instance.leaderboardScreen.GetComponent<LeaderboardScreen>(), distance, differentLeaderboardFamily);



		if (AnalyticsDemo.instance != null) {
			AnalyticsDemo.instance.LeaderboardAnalytic ("Leaderboard-Score", distance);
		}
		// Calls showads half a second later through Invoke, which counts in scaled time.
		Invoke ("showads", 0.5f);
	}

	public void showads(){
		

		// Nothing in this block runs once ads are removed, including the rating and share prompts.
		// At 12 games (a multiple of 6), a full-screen ad is chosen for any score. At 13 games
		// with a score of 15, the chance is one in three, because Random.Range(0, 3) yields 0, 1
		// or 2. Up to 10 games, no ad is ever chosen.
		if (Game.adsRemoved == 0) {
			bool showFullAdd = false;
			if (Game.gamesPlayed <= 10)
			{
				//don't do anything
			}
			else if (Game.gamesPlayed % 6 == 0 || ScoreVelrinorManager.instance.score >=30)
			{
				showFullAdd = true;
			}
			else if (ScoreVelrinorManager.instance.score >=10 && Random.Range(0, 3) == 1)
			{
				showFullAdd = true;
			}

			if (showFullAdd)
			{
				// The cached interstitial is used if it is ready. Otherwise one is requested for
				// next time, and the other network's home-screen interstitial is shown instead, or
				// cached if it is not ready either.
				if (InterstitialAdDemo.AdCachedStatus ()) {
					InterstitialAdDemo.showAdClicked ();
				} else {
					
					InterstitialAdDemo.cacheAd ();
					if (ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.HomeScreen)) {
						ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.HomeScreen);
					} else {
						ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.HomeScreen);
					}
				}
			}

			// Unrated players get a prompt every fifth game: the share screen on multiples of 10
			// and the review screen otherwise, so game 15 shows review and game 20 shows share.
			// Rated players get only the share screen, every tenth game.
			if (Game.ratedGame == 0 && Game.gamesPlayed % 5 == 0) {

				if (Game.gamesPlayed % 10 == 0) {
					ScreenHandler.instance.shareGameScreen.gameObject.SetActive (true);
				} else {
					ScreenHandler.instance.reviewGameScreen.SetActive (true);
				}
			} else if (Game.ratedGame != 0 && Game.gamesPlayed % 10 == 0) {
				
				ScreenHandler.instance.shareGameScreen.gameObject.SetActive (true);
			}

		}
	}
	internal void StartGame(){
		Game.SetState (GameState.Running);

		if (tutorialLevel) {
			if (AnalyticsDemo.instance != null) {
				AnalyticsDemo.instance.MissionsAnalytic("Tutorial_Level");
			}
		} else {
			// The non-tutorial path hides the main menu, shows the HUD and tells the player to
			// start moving.
			ScreenHandler.instance.EnableGameplayHUDSceen();
			ScreenHandler.instance.mainMenuScreen.gameObject.SetActive(false);

			PlayerMoveX.instance.startGame();
			if (AnalyticsDemo.instance != null) {
				AnalyticsDemo.instance.MissionsAnalytic("Game_Start");
			}
		}
    }
	internal void PauseGame(){
		ScreenHandler.instance.EnablePauseSceen ();
		// The state is left as Stand when paused from it, matching the same check in ResumeGame.
		if (Game.lastState != GameState.Stand) {
			Game.SetState (GameState.Paused);
		}
		// A time scale of 0 halts scaled-time movement until the resume countdown restores
		// Game.timeScaleInGame.
		Time.timeScale = 0;

		AudioManager.instance.MuteGamePlay ();
	}

	internal void ResumeGame(){
		if (Game.lastState != GameState.Stand) {
			Game.SetState (GameState.Running);
		}
        // The state already reads Running here, but the time scale stays at 0 until the two-second
        // countdown ends.
        ResumeGameDelayed (2.0f);

		AudioManager.instance.UnmuteMuteGamePlay ();


	
	}

	private void ResumeGameDelayed(float mDelay){
		// Real time is used because scaled time does not advance while the time scale is 0. Two
		// seconds over three steps gives about 0.667 s per step.
		startTime = Time.realtimeSinceStartup;
		canEvaluate = true;
		steps = 3;
		delay = mDelay/steps;
		HudScreen.instance.resumeTimeLabel.gameObject.SetActive (true);
		HudScreen.instance.resumeTimeLabel.text = steps.ToString ();
		// counterColors needs at least three entries; index steps-1, here 2, colors the first
		// number.
		HudScreen.instance.resumeTimeLabel.color = HudScreen.instance.counterColors [steps-1];
		stepCount = 0;
	}
	private void ChangeTimeScaleToRunning(){
		Time.timeScale = Game.timeScaleInGame;
	}

	void Update () {

		// Trace with 3 steps: after the first interval the label reads 2 with color index 1, and
		// after the second it reads 1 with index 0. After the third interval the label clears, the
		// time scale is restored and the countdown stops, about 2 s in total.
		if (canEvaluate && Time.realtimeSinceStartup - startTime > delay) {
			stepCount++;
			HudScreen.instance.resumeTimeLabel.text = (steps - stepCount).ToString ();
			if (stepCount >= steps) {
				HudScreen.instance.resumeTimeLabel.text = string.Empty;
				ChangeTimeScaleToRunning ();
				canEvaluate = false;
				HudScreen.instance.resumeTimeLabel.gameObject.SetActive (false);
			} else {
				HudScreen.instance.resumeTimeLabel.color = HudScreen.instance.counterColors [steps-stepCount - 1];
				// The timer restarts from now, so each step is measured from the previous one.
				startTime = Time.realtimeSinceStartup;
			}
		}

		
	}
	void OnEnable(){
	}
	
	void OnDisable(){
	}
	void OnDestroy() {
		instance = null;
	}

	/// <summary>
	/// Pauses only when status is false while PlayerMoveX.GameStatus is 1.
	/// </summary>
	void OnApplicationResume(bool status){
		if (!status) {
			if (PlayerMoveX.GameStatus != 1) {
				return;
			}
			PauseGame ();
		}
	}

	/// <summary>
	/// Losing focus pauses the game under the same GameStatus check.
	/// </summary>
	void OnApplicationFocus(bool status){
		if (!status) {
			if (PlayerMoveX.GameStatus != 1) {
				return;
			}
			PauseGame ();
		}
	}
}
