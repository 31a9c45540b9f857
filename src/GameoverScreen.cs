/*
 * Settles a finished run. It adds the run's stars to the jewel total, folds the score into
 * lifetime, session and daily statistics, marks a tie or a new best as a high score, saves, and
 * opens the achievement screen when gameplay achievements were unlocked. It also offers a rewarded
 * video, tried first through Chartboost and then Unity Ads. Their completion callbacks reach the
 * scene's game-over instance through ScreenHandler and add 20 coins. Other buttons restart the
 * scene, share, or open the store.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using NinjaMission;
using UnityEngine.Advertisements;
using ChartboostSDK;
using UnityEngine.SceneManagement;

public class GameoverScreen : MonoBehaviour 
{

	public Text missionTypeLabel;
	public Text currentScoreLabel;
	public Text bestScoreLabel;
	public Text cashEarnedLabel;
	public Text userMessageLabel;
	public Text totalStarsLabel;
	public LeaderboardScreen lbScreen;
	public UITweenPosition thisTween;
	public UITweenPosition watchVideoAdsTween;
	public GameObject garageAlert;
	public GameObject bestScoreAlert;
	public UITweenPosition freeGiftPopup;
	public UITweenPosition  noVideoAdsPanel;
	/// <summary>
	/// Reset to 0 in Start and raised only by RefreshCashLabel after each completed video.
	/// </summary>
	int cashEarned;
	public GameObject btnNext;
	public UIScaleEffect scoreScaleAnim;
	// Use this for initialization
	void Start () 
	{
		cashEarned = 0;
		cashEarnedLabel.text = string.Format ("${0}",cashEarned);
		int score = ScoreVelrinorManager.instance.score;
		currentScoreLabel.text = string.Format ("{0}", score);

		// Stars from the run go straight into the jewel total and also feed the best single-run
		// count and the lifetime count.
		Game.totalJewelsLeft += ScoreVelrinorManager.instance.stars;
		Game.maxCoinCollectedInGame = Mathf.Max (Game.maxCoinCollectedInGame, ScoreVelrinorManager.instance.stars);
		Game.lifeTimeCoinsCollected += ScoreVelrinorManager.instance.stars;
		Game.lifeTimeDash += ScoreVelrinorManager.instance.dashCount;
		Game.lifeTimeShield += ScoreVelrinorManager.instance.shieldsCount;
		totalStarsLabel.text = Game.totalJewelsLeft.ToString ();
		missionTypeLabel.text = "Your Score";
		Game.bestScore = Mathf.Max(Game.bestScore,score);

		Game.sessionTotalScore += score;
		Game.allTimeTotalScore += score;
		Game.sessionTotalGamesPlayed++;
		Game.sessionBestScore = Mathf.Max (Game.sessionBestScore, score);

		DateTime startTime = new DateTime(1970,1,1,0,0,0,DateTimeKind.Local);
		// Whole days since the epoch in local time, truncated; e.g. 100.9 days becomes day 100, so
		// all runs in one local day share a number.
		int daysPasses = (int) (DateTime.Now - startTime).TotalDays;
		// A run on the stored day adds to the daily totals; the first run of a new day restarts
		// them from this run and stores the new day.
		if (daysPasses == Game.storedCurrentDay) {
			Game.dayTotalScore += score;
			Game.dayBestScore =  Mathf.Max (Game.dayBestScore, score);
			Game.dayTotalGamesPlayed++;
		}else 
		{
			Game.dayTotalScore =score;
			Game.dayBestScore = score;
			Game.dayTotalGamesPlayed = 1;
			Game.storedCurrentDay = daysPasses;
		}
		
		bestScoreLabel.text = string.Format ("{0}", Game.bestScore);
		// bestScore was already raised above, so a score that ties the old best also counts as a
		// high score.
		if (score >= Game.bestScore) {
			if(bestScoreAlert!= null)
			{

			bestScoreAlert.gameObject.SetActive (true);
			}
			if (scoreScaleAnim) {
				scoreScaleAnim.enabled = true;
			}
			missionTypeLabel.text = "High Score";
		}
		updatePercentage (userMessageLabel);
		Game.SaveGameSettings ();
		if (ScoresDemo.r_achievementsInGame != null) {
			ScoresDemo.r_achievementsInGame = null;
		}
		// A new array, with one false entry per achievement, is in place before the check runs.
		ScoresDemo.r_achievementsInGame = new bool[GameVariables.achievements.Length];
		Game.checkAndUnlockAcheivements (false);
		// The achievement screen opens only when the check reports a gameplay achievement
		// unlocked.
		if (ScoresDemo.CheckGameplayAchievementUnlocked () == false) {
			return;
		}
		if (ScreenHandler.instance) {
			ScreenHandler.instance.EnableAchievementScreen();
		}
	}

	void OnEnable()
	{
		if (thisTween) {
			thisTween.PlayForwardDelayed();
		}
	}
	
	/// <summary>
	/// Expects the daily rank as "rank/total", and with fewer than two parts the label stays empty.
	/// E.g. "30/400" gives 0.075, past 5% but within 10%, so the label reads top 10%.
	/// </summary>
	public static void updatePercentage(Text textlabel)
	{   
		textlabel.text = string.Empty;
		int rank = 1000;
		int total = 1000;
		string [] rankParts = VelrinorBoard.instance.dailyRank.Split (new char[]{'/'});
		if (rankParts.Length >= 2) {
			// int.Parse throws on a part that is not a whole number. A total of 0 makes the ratio
			// infinite or NaN, so every comparison fails and the bottom 50% text shows.
			rank = int.Parse (rankParts [0]);
			total = int.Parse (rankParts [1]);
			float percent=  (rank*1f)/total ;
			if(percent <= .05f)
			{
				textlabel.text ="You are in top 5% of the players.";
			}else if(percent <= .1f)
			{
				textlabel.text ="You are in top 10% of the players.";
			}else if(percent <= .2f)
			{
				textlabel.text ="You are in top 20% of the players.";
			}else if(percent <= .5f)
			{
				textlabel.text ="You are in top 50% of the players.";
			}else
			{
				textlabel.text ="You are in bottom 50% of the players.";
			}
			
		}
		
		
	}
	
	public void BtnWatchVideoAds()
	{
		AddMoreCashInInventory ();
		AudioManager.instance.button.Play ();
	}


	public void AddMoreCashInInventory()
	{
		AudioManager.instance.button.Play ();
		// Chartboost goes first, Unity Ads only when Chartboost has no rewarded video ready, and
		// the no-ads panel only when neither is ready.
		if(Chartboost.hasRewardedVideo(CBLocation.HomeScreen))
		{
			// The handler is added per show, once, and removed in the callback; one left from a
			// video closed before its end is removed first.
			Chartboost.didCompleteRewardedVideo -= HandledidCompleteRewardedVideo;
			Chartboost.didCompleteRewardedVideo += HandledidCompleteRewardedVideo; 
			Chartboost.showRewardedVideo(CBLocation.HomeScreen);
		}else if(VelrinorUnityAds.isReady(VelrinorUnityAds.ZoneRewardString))
		{
			ShowOptions options = new ShowOptions ();
			// HandleShowResult pays out only for a Finished result; skipped and failed shows are
			// only logged.
			options.resultCallback = HandleShowResult;
			VelrinorUnityAds.ShowAds (VelrinorUnityAds.ZoneRewardString, options);
		}else if(noVideoAdsPanel)
		{
			noVideoAdsPanel.gameObject.SetActive(true);
		}
		
	}

	/// <summary>
	/// Being static, it reaches the screen through ScreenHandler.gameOverScreen; with no
	/// ScreenHandler nothing is paid, yet the handler is still removed.
	/// </summary>
	public static void HandledidCompleteRewardedVideo (CBLocation arg1, int arg2)
	{
		if (ScreenHandler.instance != null) {
			ScreenHandler.instance.gameOverScreen.GetComponent<GameoverScreen> ().CallbackCashAdded ();
		} 
		Chartboost.didCompleteRewardedVideo -= HandledidCompleteRewardedVideo; 
	}


	public static void HandleShowResult (ShowResult result)
	{
		if (result == ShowResult.Finished) 
		{
			if (ScreenHandler.instance != null) 
			{
				ScreenHandler.instance.gameOverScreen.GetComponent<GameoverScreen> ().CallbackCashAdded ();
			}
		} else if (result == ShowResult.Skipped) 
		{
			Debug.Log ("The ad was skipped before reaching the end.");
		} else if (result == ShowResult.Failed) 
		{
			Debug.LogError ("The ad failed to be shown.");
		}
	}

	void CallbackCashAdded()
	{
		// Each completed video adds 20 to the vault, and the label below as much.
		Game.AddMoneyToVault(20);	
		Game.SaveGameSettings();
		if (watchVideoAdsTween) {
			watchVideoAdsTween.PlayReverse();

		}
		// StartCoroutine needs this GameObject to be active, and the labels change one frame
		// later.
		StartCoroutine (RefreshCashLabel());
	}

	IEnumerator RefreshCashLabel()
	{
		yield return null;
		cashEarned += 20;
		cashEarnedLabel.text = string.Format ("${0}", cashEarned);
		refreshCoinLabel ();
	}


	public void refreshCoinLabel()
	{
		totalStarsLabel.text = Game.totalJewelsLeft.ToString();
	}

	
	public void ButtonRestart()
	{
		ScreenHandler.instance.EnableLoadingScreen();
		// LoadScene takes effect on the next frame, so SetState below runs while the old scene is
		// still loaded.
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		Game.SetState(GameState.Restart);
		if(AudioManager.instance != null)
		{
			AudioManager.instance.button.Play();
			AudioManager.instance.StopGameplaySTK();
		}
		// Frees assets that nothing references any more.
		Resources.UnloadUnusedAssets ();
	}
	
	public void BtnShareGame()
	{
		Debug.Log ("BTn Share game endless game" );
		SocialDemo.shareGameText();
	}

	public void BtnLeaderboardScreen()
	{
	}
	
	public void BtnStoreScreen()
	{
		ScreenHandler.instance.EnableStoreScreen ();
	}

	internal void DisplayFreeGiftPopup ()
	{
		freeGiftPopup.gameObject.SetActive (true);
		freeGiftPopup.PlayForward ();
	}

	internal void CloseFreeGiftPopup ()
	{
		freeGiftPopup.PlayReverse ();
	}
	
	
	public void PlayGameoverSound()
	{
		
	}
}
