using UnityEngine;

/// <summary>
/// The main menu: starts the services, the run and the screens that nothing else opens, and
/// reports scores and achievements to the scores service.
/// </summary>
public class MenuScreenScript : MonoBehaviour {

	public LevelSelectionScript levelSelection;

	void Start () {
		// Nothing else creates these services.
		ScoresDemo.Create ();
		SocialDemo.Create ();
		IAPDemo.Create ();
		Purchaser.Create ();
	}

	void OnEnable () {
		// The menu showing means home is visible with no tab open.
		Game.isHomeScreenVisible = true;
		Game.currentScreen = GameScreens.Menu;
		Game.currentTab = RenderingEngine.baseScreenTabHome;
	}

	public void BtnPlayGame () {
		Game.isHomeScreenVisible = false;
		Game.currentScreen = GameScreens.Play;
		GameManager.instance.StartGame ();
		if (AudioManager.instance != null) {
			AudioManager.instance.PlayGameplaySTK ();
		}
		ButtonSound ();
	}

	public void BtnStoreScreen () {
		RenderingEngine.rdrEngine.chooseTab (1);
		ButtonSound ();
	}

	public void BtnCharacterScreen () {
		RenderingEngine.rdrEngine.chooseTab (2);
		ButtonSound ();
	}

	public void BtnSettingScreen () {
		RenderingEngine.rdrEngine.chooseTab (3);
		ButtonSound ();
	}

	public void BtnLeaderboardScreen () {
		// Signed in: the native page; otherwise the game's own screen, as tab 4.
		ScreenHandler.instance.EnableLeaderboardScreen ();
		if (ScreenHandler.instance.leaderboardScreen.gameObject.activeSelf) {
			Game.currentTab = 4;
		}
		ButtonSound ();
	}

	public void BtnStatsScreen () {
		RenderingEngine.rdrEngine.chooseTab (5);
		ButtonSound ();
	}

	public void BtnAchievementScreen () {
		// Signed in: the native page; otherwise the game's own screen.
		ScreenHandler.instance.enableAchievementUI ();
		ButtonSound ();
	}

	public void BtnLevelSelectionScreen () {
		ScreenHandler.instance.EnableLevelSelectionScreen ();
		if (levelSelection != null) {
			levelSelection.gameObject.SetActive (true);
		}
		// Level selection replaces the menu (its Awake hides the menu only the first time).
		gameObject.SetActive (false);
		ButtonSound ();
	}

	public void BtnShareGame () {
		SocialDemo.shareGameText ();
		ButtonSound ();
	}

	/// <summary>
	/// Reports the score to the scores service (board 1), which does nothing unless signed in.
	/// </summary>
	public static void reportScore (int score) {
		if (ScoresDemo.singleton != null) {
			LeaderboardScreen screen = ScreenHandler.instance != null ? ScreenHandler.instance.leaderboardScreen : null;
			ScoresDemo.singleton.ReportScoreButton_Clicked (1, score, screen);
		}
	}

	/// <summary>
	/// Marks the achievement as reached in this game (the game-over screen reads it) and reports it;
	/// the service numbers achievements from 1.
	/// </summary>
	public static void ReportAch (int index) {
		if (ScoresDemo.r_achievementsInGame != null && index >= 0 && index < ScoresDemo.r_achievementsInGame.Length) {
			ScoresDemo.r_achievementsInGame[index] = true;
		}
		ScoresDemo.ReportAchievementButton_Clicked (true, index + 1);
	}

	void ButtonSound () {
		if (AudioManager.instance != null) {
			AudioManager.instance.button.Play ();
		}
	}
}
