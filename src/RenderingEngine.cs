using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the coin labels and the tab that is open, and the buttons that open, close, pause, resume
/// and save the run.
/// </summary>
public class RenderingEngine : MonoBehaviour {

	public static RenderingEngine rdrEngine;

	// When the next free coins may be claimed.
	public static DateTime freeCoinStartTime = DateTime.Now;
	public static int baseScreenTabHome = 0;

	public Text storeScreenTotalCoins;
	public Text powerScreenTotalCoins;
	public Text gameOverScreentotalCoins;

	public GameObject homeScreenSettingKidsButtonOn;
	public GameObject homeScreenSettingKidsButtonOFF;

	public ScrollRect scrollRectStore;
	public LeaderboardScreen gameOverTab;

	// Saves used in this run; each costs 500 more than the one before.
	public int saveMeUsed;

	void Awake () {
		rdrEngine = this;
	}

	void Start () {
		SetCoinLabel (storeScreenTotalCoins);
		SetCoinLabel (powerScreenTotalCoins);
		SetCoinLabel (gameOverScreentotalCoins);
	}

	void OnDestroy () {
		if (rdrEngine == this) {
			rdrEngine = null;
		}
	}

	void SetCoinLabel (Text label) {
		if (label != null) {
			label.text = Game.totalJewelsLeft.ToString ();
		}
	}

	// Tabs (Game.currentTab): 0 home, 1 store, 2 characters, 3 settings, 4 leaderboard, 5 stats, 6 pause, 7 game over.
	GameObject TabScreen (int tab) {
		ScreenHandler handler = ScreenHandler.instance;
		Component screen = null;
		switch (tab) {
			case 1: screen = handler.storeScreen; break;
			case 2: screen = handler.characterScreen; break;
			case 3: screen = handler.settingsScreen; break;
			case 4: screen = handler.leaderboardScreen; break;
			case 5: screen = handler.statsScreen; break;
		}
		return screen != null ? screen.gameObject : null;
	}

	/// <summary>
	/// Shows the tab's screen over the menu (home stays visible beneath) and records the tab.
	/// </summary>
	public void chooseTab (int tab) {
		ScreenHandler handler = ScreenHandler.instance;
		switch (tab) {
			case 1: handler.EnableStoreScreen (); break;
			case 2: handler.EnableCharacterScreen (); break;
			case 3: handler.EnableSettingScreen (); break;
			case 4: handler.enableLeaderUIForGoogleLogOut (); break;
			case 5: handler.EnableStatsScreen (); break;
		}
		GameObject screen = TabScreen (tab);
		if (screen != null && screen.activeSelf) {
			Game.currentTab = tab;
		}
	}

	/// <summary>
	/// Hides the open tab's screen and goes back home; after game over the menu stays hidden.
	/// </summary>
	public void closeButton () {
		GameObject screen = TabScreen (Game.currentTab);
		if (screen != null) {
			screen.SetActive (false);
		}
		Game.currentTab = baseScreenTabHome;
		if (Game.gameState != GameState.GameOver) {
			ScreenHandler.instance.EnableMainMenuScreen ();
		}
		if (AudioManager.instance != null) {
			AudioManager.instance.button.Play ();
		}
	}

	public void pauseGamebutton () {
		GameManager.instance.PauseGame ();
	}

	public void ResumeGameButton () {
		ScreenHandler.instance.pauseScreen.BtnResumeGame ();
	}

	public void homeGameGameOver () {
		ScreenHandler.instance.leaderboardScreen.ButtonMainMenu ();
	}

	/// <summary>
	/// After the hero is saved: counts the save, closes the game-over screen and resumes the run.
	/// </summary>
	public void ResumeGameSaveMe () {
		saveMeUsed++;
		ScreenHandler.instance.gameOverScreen.gameObject.SetActive (false);
		Game.SetState (GameState.Running);
		ScreenHandler.instance.EnableGameplayHUDSceen ();
		Time.timeScale = Game.timeScaleInGame;
	}
}
