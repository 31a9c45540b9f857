/*
 * Connects the game to Reign's ScoreManager for one leaderboard and for achievements taken from
 * GameVariables, and keeps achievement state in static arrays. Create makes one persistent host
 * and calls createScoresDemo. That builds the descriptors, initialises ScoreManager and, on
 * success, authenticates. Authentication sets isSignedIn and pulls achievements already completed
 * online. Button handlers report or show scores and achievements only while signed in. Each
 * achievement has separate flags for local completion, online reporting and in-game earning.
 */
using System;
using UnityEngine;
using Reign;

public class ScoresDemo : MonoBehaviour
{
	private static bool created = false;
	
	public static ScoresDemo singleton = null;
	
	public LeaderboardScreen leaderboardScreen;
	public bool isSignedIn;	
	public static Vector3 positionGPlus = new Vector3 (0f, 0f, 0f);
	
	public int leaderboardGmId = 1;
	/// <summary>
	/// All are indexed by achievement number minus one. achievementsCompleted records local
	/// completion, achievementsSocialCompleted records completion known or reported online, and
	/// r_achievementsInGame marks achievements completed through the non-social path.
	/// </summary>
	public static bool[] achievementsCompleted= new bool[5];
	public static bool[] achievementsCompletedGooglePlay = new bool[5];	
	public static bool[] achievementsSocialCompleted;
	public static bool[] achievementsClaimed = new bool[5];
	public static bool[] r_achievementsInGame;
	public static string[] googleAchievementIds = new string[]{
		"YOUR_GOOGLE_PLAY_ACHIEVEMENT_ID_1",
		"YOUR_GOOGLE_PLAY_ACHIEVEMENT_ID_2",
		"YOUR_GOOGLE_PLAY_ACHIEVEMENT_ID_3",
		"YOUR_GOOGLE_PLAY_ACHIEVEMENT_ID_4",
		"YOUR_GOOGLE_PLAY_ACHIEVEMENT_ID_5",
	};
	/// <summary>
	/// Starts true, so createScoresDemo schedules no fallback. While it is false,
	/// authenticateCallback also hides the loading screen, calls GooglePlusUpdate and starts menu
	/// audio. It becomes true after the first authentication result.
	/// </summary>
	public static bool loginFunctionCalled = true;
	
	internal AchievementDesc[] achievements;
	
	public static string packageName = "com.velrinor.ninjamission";
	
	public static int gPlusSize = 3;
	
	public static ScoresDemo Create()
	{
		if (ScoresDemo.singleton == null)
		{
			var gameObject = new GameObject();
			
			singleton = gameObject.AddComponent<ScoresDemo>();
			
			singleton.name = "ScoresDemo";
			
			singleton.createScoresDemo();

			DontDestroyOnLoad(singleton);
		}
		
		return singleton;
	}
	
	/// <summary>
	/// Replaces the social flags with a new all-false array, one entry per GameVariables
	/// achievement, so earlier online results are dropped.
	/// </summary>
	public static void initBackup(){
		int length = GameVariables.achievements.Length;
		achievementsSocialCompleted = new bool[length];
		for(int i = 0;i < achievementsSocialCompleted.Length;i++){
			if(i<achievementsSocialCompleted.Length){
				achievementsSocialCompleted[i]=false;
			}
		}
	}
	
	/// <summary>
	/// Builds a descriptor that counts as complete at 100 percent and is not incremental. The id is
	/// later used by ReportAchievement and matched in requestAchievementsCallback, so it must keep
	/// the "Achievement" + number form.
	/// </summary>
	private AchievementDesc createAchievements(string id, string name,string description,string googlePlayId,string iOSID = "iosID")
	{
		var achievementDesc = new AchievementDesc();
		var gameGuid = new Guid("00000000-0000-0000-0000-000000000000");
		achievementDesc.ID = id;
		achievementDesc.Name = name;
		achievementDesc.Desc = description;
		achievementDesc.PercentCompletedAtValue = 100;
		achievementDesc.IsIncremental = false;
		achievementDesc.Editor_ReignScores_ID = gameGuid;
		achievementDesc.WinRT_ReignScores_ID = gameGuid;
		achievementDesc.WP8_ReignScores_ID = gameGuid;
		achievementDesc.BB10_ReignScores_ID = gameGuid;
		achievementDesc.iOS_ReignScores_ID = gameGuid;
		achievementDesc.iOS_GameCenter_ID = iOSID;
		achievementDesc.Android_ReignScores_ID = gameGuid;
		achievementDesc.Android_GooglePlay_ID = googlePlayId;
		achievementDesc.Android_GameCircle_ID = string.Empty;
		achievementDesc.Win32_ReignScores_ID = gameGuid;
		achievementDesc.OSX_ReignScores_ID = gameGuid;
		achievementDesc.Linux_ReignScores_ID = gameGuid;
		return achievementDesc;
	}
	
	public void createScoresDemo()
	{
		// Describes one leaderboard, ID Level1, sorted by highest score and shown as a whole
		// number.
		var leaderboardDescs = new LeaderboardDesc[]{ new LeaderboardDesc() };
		var gameGuid = new Guid("00000000-0000-0000-0000-000000000000");
		
		leaderboardDescs[0].SortOrder = LeaderboardSortOrders.HighestScore;
		leaderboardDescs[0].ScoreFormat = LeaderbaordScoreFormats.Numeric;
		leaderboardDescs[0].ScoreFormat_DecimalPlaces = 0;
		leaderboardDescs[0].ScoreTimeFormat = LeaderboardScoreTimeFormats.HourMinuteSecond;
		leaderboardDescs[0].ID = "Level1";
		leaderboardDescs[0].Desc = "Level1 Desc...";
		leaderboardDescs[0].Editor_ReignScores_ID = gameGuid;
		leaderboardDescs[0].WinRT_ReignScores_ID = gameGuid;
		leaderboardDescs[0].WP8_ReignScores_ID = gameGuid;
		leaderboardDescs[0].BB10_ReignScores_ID = gameGuid;
		leaderboardDescs[0].iOS_ReignScores_ID = gameGuid;
		leaderboardDescs[0].iOS_GameCenter_ID = "com.velrinor.ninjamission.hiscore"; //HIGHSCORES
		leaderboardDescs[0].Android_ReignScores_ID = gameGuid;
		leaderboardDescs[0].Android_GooglePlay_ID = "YOUR_GOOGLE_PLAY_LEADERBOARD_ID";
		leaderboardDescs[0].Android_GameCircle_ID = string.Empty;
		leaderboardDescs[0].Win32_ReignScores_ID = gameGuid;
		leaderboardDescs[0].OSX_ReignScores_ID = gameGuid;
		leaderboardDescs[0].Linux_ReignScores_ID = gameGuid;
		
		int length = GameVariables.achievements.Length;
		achievements = new AchievementDesc[length]; 
		achievementsSocialCompleted = new bool[achievements.Length];
		for(int i = 0;i < achievementsSocialCompleted.Length;i++){
			if(i<achievementsSocialCompleted.Length ){
				achievementsSocialCompleted[i]=false;
			}
				
			// Entry i gets ID "Achievement" + (i + 1), so GameVariables entry 0 becomes
			// Achievement1. ReportAchievementButton_Clicked and requestAchievementsCallback both
			// rely on this numbering.
			achievements[i] = createAchievements("Achievement" + (i+1), 
				                                     GameVariables.achievements[i].name,
				                                     GameVariables.achievements[i].description,
				                                     GameVariables.achievements[i].id_Android,
				                                     GameVariables.achievements[i].id_iOS
				                                    );
		}
		
		var settings = new ScoreDesc();
		settings.ReignScores_ServicesURL = "http://localhost:5537/Services/";
		settings.ReignScores_GameKey = "YOUR_REIGNSCORES_GAME_KEY";
		settings.ReignScores_UserKey = "YOUR_REIGNSCORES_USER_KEY";
		settings.LeaderboardDescs = leaderboardDescs;
		settings.AchievementDescs = achievements;
		settings.Editor_ScoreAPI = ScoreAPIs.ReignScores;
		settings.Editor_ReignScores_GameID = "YOUR_REIGNSCORES_GAME_ID";
		settings.WinRT_ScoreAPI = ScoreAPIs.ReignScores;
		settings.WinRT_ReignScores_GameID = "YOUR_REIGNSCORES_GAME_ID";
		settings.WP8_ScoreAPI = ScoreAPIs.ReignScores;
		settings.WP8_ReignScores_GameID = "YOUR_REIGNSCORES_GAME_ID";
		settings.BB10_ScoreAPI = ScoreAPIs.ReignScores;
		settings.BB10_ReignScores_GameID = "YOUR_REIGNSCORES_GAME_ID";
		settings.iOS_ScoreAPI = ScoreAPIs.GameCenter;
		settings.iOS_ReignScores_GameID = "YOUR_REIGNSCORES_GAME_ID";
		settings.Android_ScoreAPI = ScoreAPIs.GooglePlay;
		settings.Android_ReignScores_GameID = "YOUR_REIGNSCORES_GAME_ID";
		settings.Win32_ScoreAPI = ScoreAPIs.ReignScores;
		settings.Win32_ReignScores_GameID = "YOUR_REIGNSCORES_GAME_ID";
		settings.OSX_ScoreAPI = ScoreAPIs.ReignScores;
		settings.OSX_ReignScores_GameID = "YOUR_REIGNSCORES_GAME_ID";
		settings.Linux_ScoreAPI = ScoreAPIs.ReignScores;
		settings.Linux_ReignScores_GameID = "YOUR_REIGNSCORES_GAME_ID";

		// The position values are truncated to int; createdCallback receives the init result and
		// starts authentication on success.
		ScoreManager.Init(settings, createdCallback,(int)ScoresDemo.positionGPlus.x,(int)ScoresDemo.positionGPlus.y,ScoresDemo.packageName);
		if(!loginFunctionCalled){
			// Invoke calls the method by name after 5 seconds. callbackupAndroid then reports a
			// failed authentication if no real result has arrived yet, so the first-login steps
			// still run.
			Invoke("callbackupAndroid",5f);
		}
	}
	
	public static void callbackupAndroid(){
		if(!loginFunctionCalled){
			if(ScoresDemo.singleton){
				ScoresDemo.singleton.authenticateCallback(false, "Manual Tester");
			}	
		}
	}
	
	private void BackButton_Clicked()
	{
		if (ScoresDemo.singleton == null)
		{
			return;
		}
		
		Application.LoadLevel("MainDemo");
	}
	
	private void LogoutButton_Clicked()
	{
		if (ScoresDemo.singleton == null)
		{
			return;
		}
		
		ScoreManager.Logout();
	}

    public void requestScoreButton_Clicked(int leaderBoardid, LeaderboardScreen ldsc)
    {
        if (ScoresDemo.singleton == null)
        {
            return;
        }
        this.leaderboardScreen = ldsc;
        this.leaderboardGmId = leaderBoardid;
        // Leaderboard id 1 requests Level1 and any other id requests Level2; results go to
        // requestScoresCallback.
        if (leaderBoardid == 1)
            ScoreManager.RequestScores("Level1", 1, 5, requestScoresCallback);
        else
            ScoreManager.RequestScores("Level2", 1, 5, requestScoresCallback);
    }

    public void ReportScoreButton_Clicked(int leaderBoardid, float score, LeaderboardScreen ldsc)
    {
        // Scores are sent only while signed in. The screen and leaderboard id are remembered for
        // ShowLeaderboardsButton_Clicked.
        if (ScoresDemo.singleton == null || !this.isSignedIn)
        {
            return;
        }
        this.leaderboardScreen = ldsc;
        this.leaderboardGmId = leaderBoardid;
        if (leaderBoardid == 1)
            ScoreManager.ReportScore("Level1", score, reportScoreCallback);
        else
            ScoreManager.ReportScore("Level1", score, reportScoreCallback);
    }
	
	/// <summary>
	/// achievementNumber is one-based; for example, 3 uses index 2 and is reported online as
	/// "Achievement3" at 100 percent. With socialCheck false, it only records local completion and
	/// r_achievementsInGame. With true, it also needs a signed-in singleton, then records locally
	/// and reports online at most once per social flag.
	/// </summary>
	public static void ReportAchievementButton_Clicked(bool socialCheck,int achievementNumber)
	{
		if(!socialCheck){
			// Numbers beyond the array are skipped, and an achievement already completed is left
			// alone, so persistence runs once.
			if(achievementNumber-1<achievementsCompleted.Length && !(achievementsCompleted[achievementNumber-1])){
				achievementsCompleted[achievementNumber-1]=true;
				Game.PersitachievementsCompleted(achievementNumber-1);
				r_achievementsInGame[achievementNumber-1]=true;
			}
			return;
		}
		if(ScoresDemo.singleton == null || !ScoresDemo.singleton.isSignedIn)
		{
			return;
		}

        if (achievementNumber - 1 < achievementsCompleted.Length && !(achievementsCompleted[achievementNumber - 1]))
        {
            achievementsCompleted[achievementNumber - 1] = true;
            Game.PersitachievementsCompleted(achievementNumber - 1);
        }
		//Don't report achievements if they have already been completed!

        if (achievementNumber - 1 >= achievementsSocialCompleted.Length || achievementsSocialCompleted[achievementNumber - 1])
        {
            return;
        }
		// The flag is set before reporting, so it is not reported again while the flag stays set,
		// whatever reportAchievementCallback receives.
		achievementsSocialCompleted[achievementNumber-1]=true;
		var achievementString = "Achievement" + achievementNumber;
		ScoreManager.ReportAchievement(achievementString, 100, ScoresDemo.singleton.reportAchievementCallback);
	}
	
	public void ShowLeaderboardsButton_Clicked()
	{
		if (ScoresDemo.singleton == null)
		{
			return;
		}
		
		// When signed out, the screen handler is told to show its signed-out UI instead of the
		// native page.
		if(!this.isSignedIn){
			ScreenHandler.instance.enableLeaderUIForGoogleLogOut();
			return;
		}
		
		if (this.leaderboardGmId == 1)
			ScoreManager.ShowNativeScoresPage("Level1", showNativePageCallback);
		else
			ScoreManager.ShowNativeScoresPage("Level1", showNativePageCallback);
	}
	
	public void ShowAchievementsButton_Clicked()
	{
		if (ScoresDemo.singleton == null)
		{
			return;
		}
		
		if(!this.isSignedIn){
			ScreenHandler.instance.enableAchievementUIForGoogleLogOut();
			return;
		}
		ScoreManager.ShowNativeAchievementsPage(showNativePageCallback);
	}
	
	//Callbacks

	private void createdCallback(bool success, string errorMessage)
	{
		if (ScoresDemo.singleton == null)
		{
			return;
		}
		
		if (!success)
		{
			Debug.LogError(errorMessage);
		}
		else
		{
			// Authentication follows only a successful init; on failure the error is logged and
			// isSignedIn stays false.
			ScoreManager.Authenticate(authenticateCallback);
		}
	}
	
	private void scoreFormatCallback(long score, out string scoreValue)
	{
		// Shows the score as seconds in TimeSpan form; for example, 125 becomes 00:02:05.
		scoreValue = TimeSpan.FromSeconds(score).ToString();
	}
	
	public void authenticateCallback(bool succeeded, string errorMessage)
	{
		Debug.Log("Authenticated: " + succeeded);
		// The first-login steps run only while loginFunctionCalled is false, which covers the
		// first result, real or from callbackupAndroid.
		if(ScreenHandler.instance && !loginFunctionCalled){
			ScreenHandler.instance.loadingScreen.SetActive(false);
		}
		if (!succeeded)
		{
			Debug.LogError(errorMessage);
		}
		else
		{
			this.isSignedIn = true;
		}
		// A successful sign-in pulls online achievement progress so the local flags can catch up.
		if (succeeded)
		{
			//Request Achievements
			ScoreManager.RequestAchievements(requestAchievementsCallback);
		}
		if(!loginFunctionCalled){
			GooglePlusUpdate(true);
			Advertisements.visibilityChangeAd(true);
            if (AudioManager.instance)
                AudioManager.instance.PlayMainMenuSTK();
			
		}
		loginFunctionCalled = true;
	}
	
	private void requestAchievementsCallback(Achievement[] achievements, bool succeeded, string errorMessage)
	{
		if (succeeded)
		{
			Debug.Log("Got Achievement count: " + achievements.Length);
			foreach (var achievement in achievements)
			{
				Debug.Log (string.Format("Achievement {0} PercentCompleted {1} iosid {2}",achievement.ID,achievement.PercentComplete,achievement.Name));
				for(int i=0;i<achievementsSocialCompleted.Length;i++){
					// Matches on the naming from createScoresDemo. An online "Achievement2" at 100
					// percent or more marks index 1 as completed online and locally, and it is
					// persisted only if it was not already complete locally.
					if(achievement.ID.Equals("Achievement"+(i+1)) && achievement.PercentComplete>=100){
						achievementsSocialCompleted[i]=true;
						if(!achievementsCompleted[i]){
							achievementsCompleted[i]=true;
							Game.PersitachievementsCompleted(i);
						}
					}
				}
				
			}
		}
		else
		{
			var error = "Request Achievements Error: " + errorMessage;
				
			Debug.LogError(error);
		}
	}
	
	private void showNativePageCallback(bool succeeded, string errorMessage)
	{
		Debug.Log("Show Native Page: " + succeeded);
		if (!succeeded)
		{
			Debug.LogError(errorMessage);
		}
	}
	
	private void reportScoreCallback(bool succeeded, string errorMessage)
	{
		if (succeeded)
		{
		}
		// Both score callbacks call Game.checkAndUnlockAcheivements(true) whatever the result.
		Game.checkAndUnlockAcheivements(true);
	}
	
	private void requestScoresCallback(string scores, bool succeeded, string errorMessage)
	{

		Game.checkAndUnlockAcheivements(true);
    }
	
	private void reportAchievementCallback(bool succeeded, string errorMessage)
	{
		Debug.Log("Report Achievement Done: " + succeeded);
    }
	
	
	public void GooglePlusUpdate(bool visibilty)
	{
		// Passes the package name, the position truncated to int, the visibility and gPlusSize.
		ScoreManager.GooglePlusUpdate(ScoresDemo.packageName,(int) ScoresDemo.positionGPlus.x,(int)ScoresDemo.positionGPlus.y,visibilty,gPlusSize);
	}
	
	public void GooglePlusVisibility(bool visibilty)
	{
		ScoreManager.GooglePlusVisibility(visibilty);
	}

    public static bool CheckGameplayAchievementUnlocked()
    {
        // True as soon as any achievement is both completed and marked in r_achievementsInGame;
        // the loop runs to GameVariables.achievements.Length.
        for(int i = 0;i < GameVariables.achievements.Length;i++){
			if(achievementsCompleted[i] && r_achievementsInGame[i]){
				return true;
			}
		}
        return false;
    }
}
