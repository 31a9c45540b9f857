/*
 * Holds the menu and in-game panels and shows them on request from other screens, through a static
 * instance set in Awake and cleared in OnDestroy. On wake it loads saved settings, and on start it
 * picks menu or gameplay music from Game.isHomeScreenVisible. The Enable methods record
 * Game.lastScreen, currentScreen, currentTab and isHomeScreenVisible. Update reads those same
 * fields to decide what the Escape key does, so tab numbers set here, such as 6 for pause and 7
 * for game over, must match the checks in Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenHandler : MonoBehaviour
{
    public static ScreenHandler instance;

    public MenuScreenScript mainMenuScreen;
    public CharacterSelectScreen characterScreen;
    public GameObject loadingScreen;
    public GameObject gameplayScreen;
    public PauseScreen pauseScreen;
    public GameoverScreen gameOverScreen;
    public LeaderboardScreen leaderboardScreen;
    public SettingsScreen settingsScreen;
    public StoreScreenScript storeScreen;
    public GameQuitScreen quitGameScreen;
    public GameObject reviewGameScreen;
    public AchievementScreen achievementScreen;
    public ShareScreen shareGameScreen;
    public StatsScreenScripts statsScreen;
    public GameObject achievementForWindowsAndEditor;
    public Text userMessageLabel;


    // popup screen instance
    public PopupScreen popupScreen;



    #region MonoBehaviour

    void Awake()
    {
        // Loads saved settings during Awake so they are in place before Start methods in the scene
        // read them.
        instance = this;
        // Load game state and other scores and values.
        Game.LoadGameSettings();
        // Once the login function has run, the loading overlay is hidden right away.
        if (ScoresDemo.loginFunctionCalled)
        {
            loadingScreen.SetActive(false);
        }

    }

    // Use this for initialization
    void Start()
    {
        if (AudioManager.instance != null)
        {
            if (Game.isHomeScreenVisible)
            {
                // Unmute the audio when back from game.
                AudioManager.instance.UnmuteMuteGamePlay();
                if (ScoresDemo.loginFunctionCalled)
                {
                    AudioManager.instance.PlayMainMenuSTK();
                }
            }
            else
            {
                AudioManager.instance.PlayGameplaySTK();
            }
        }

    }

    // Update is called once per frame
    void Update()
    {
        // Escape closes the topmost overlay first, checked in fixed order: quit dialog, popup,
        // review, share; only when none is open does it act on the game state.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // disable quit screen with escape click
            if (quitGameScreen.gameObject.activeSelf)
            {
                quitGameScreen.gameObject.SetActive(false);
            }
            else if (popupScreen.gameObject.activeSelf)
            {                // Убираем отображения дополнительного окна
                popupScreen.noButton();
            }
            else if (reviewGameScreen.gameObject.activeSelf)
            {
                reviewGameScreen.gameObject.SetActive(false);
            }
            else if (shareGameScreen.gameObject.activeSelf)
            {
                shareGameScreen.gameObject.SetActive(false);
            }
            else if (!Game.isHomeScreenVisible && Game.currentTab != 6)
            {
                RenderingEngine.rdrEngine.pauseGamebutton();
            }
            else if (Game.isHomeScreenVisible && Game.currentTab == 6)
            {
                RenderingEngine.rdrEngine.ResumeGameButton();
            }
            else if (Game.isHomeScreenVisible && Game.currentTab != 0)
            {
                if (Game.currentTab == 4 && instance.leaderboardScreen.editScreen.gameObject.activeSelf == true)
                {
                    instance.leaderboardScreen.editScreen.gameObject.SetActive(false);
                }
                else if (Game.currentTab == 7)
                {
                    RenderingEngine.rdrEngine.homeGameGameOver();
                }
                else
                {
                    RenderingEngine.rdrEngine.closeButton();
                }
            }
            else if (Game.isHomeScreenVisible && Game.currentTab == 0)
            {
                quitGameScreen.gameObject.SetActive(true);
            }
        }
    }

    #endregion MonoBehaviour

    #region CommonMethods

    internal void EnableMainMenuScreen()
    {
        // Saves the screen being left before marking the menu current, so screens opened next
        // through EnableLevelSelectionScreen, EnableCharacterScreen or EnableStoreScreen record
        // Menu as their last screen.
        Game.lastScreen = Game.currentScreen;
        mainMenuScreen.gameObject.SetActive(true);
        Game.currentScreen = GameScreens.Menu;
        // Home with no tab, also when the menu already showed beneath the closed screen.
        Game.currentTab = RenderingEngine.baseScreenTabHome;
    }

    internal void EnableGameplayHUDSceen()
    {
        // The run shows, so the back key pauses it.
        Game.isHomeScreenVisible = false;
        Game.currentTab = RenderingEngine.baseScreenTabHome;
        gameplayScreen.SetActive(true);
    }

    internal void EnablePauseSceen()
    {
        // Paused counts as home with tab 6, so the back key resumes.
        Game.isHomeScreenVisible = true;
        Game.currentTab = 6;
        pauseScreen.gameObject.SetActive(true);
    }

    internal void EnableGameoverSceen()
    {
        // Game over counts as home with tab 7, so the back key goes to the main menu.
        Game.isHomeScreenVisible = true;
        Game.currentTab = 7;
        gameOverScreen.gameObject.SetActive(true);
    }

    internal void EnableLevelSelectionScreen()
    {
        // Only records the last screen; no panel is shown here.
        Game.lastScreen = Game.currentScreen;
    }

    internal void EnableCharacterScreen()
    {
        Game.lastScreen = Game.currentScreen;
        characterScreen.gameObject.SetActive(true);
    }

    /// <summary>
    /// Null-checked, so this does nothing when no loading screen is assigned.
    /// </summary>
    internal void EnableLoadingScreen()
    {
        if (loadingScreen != null)
            loadingScreen.SetActive(true);
    }

    // Setting Screen
    internal void EnableSettingScreen()
    {
        settingsScreen.gameObject.SetActive(true);
    }

    // Leaderboard Screen
    internal void EnableLeaderboardScreen()
    {
        // Does not open leaderboardScreen; the board comes from ScoresDemo, while
        // enableLeaderUIForGoogleLogOut shows the local panel instead.
        ScoresDemo.singleton.ShowLeaderboardsButton_Clicked();
    }


    // Store Screen
    internal void EnableStoreScreen()
    {
        Game.lastScreen = Game.currentScreen;
        storeScreen.gameObject.SetActive(true);
    }

    // Achievement Screen
    internal void EnableAchievementScreen()
    {
        achievementScreen.gameObject.SetActive(true);
    }

    public void enableAchievementUI()
    {
        ScoresDemo.singleton.ShowAchievementsButton_Clicked();
    }

    // Display leaderboard UI for google without internet
    public void enableLeaderUIForGoogleLogOut()
    {
        leaderboardScreen.gameObject.SetActive(true);
    }

    // Display achievement UI for google without internet
    public void enableAchievementUIForGoogleLogOut()
    {
        achievementForWindowsAndEditor.SetActive(true);
    }

    /// <summary>
    /// Enable Stats display screen
    /// </summary>

    internal void EnableStatsScreen()
    {
        statsScreen.gameObject.SetActive(true);
    }

    internal void EnableGameQuitSceen()
    {
        quitGameScreen.gameObject.SetActive(true);
    }

    #endregion CommonMethods

    void OnDestroy()
    {
        instance = null;
    }
}
