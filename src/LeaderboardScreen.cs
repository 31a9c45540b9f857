/*
 * Drives the leaderboard panel, which switches between two endless-mode boards tracked by
 * chaseLeaderboardShown. It requests scores from VelrinorBoard and ScoresDemo, passing itself so
 * the results come back to this screen. The arrow buttons page through the active board by passing
 * board 0 or 1, and the toggle flips the flag before reloading. Social and global rows sit under
 * two parent objects that are shown one at a time, each with its own tab indicator. Restart and
 * main menu reload the active scene behind the loading screen, and the edit button fills the name
 * form from the stored player name and email.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class LeaderboardScreen : MonoBehaviour
{
    int startIndex;
    int endIndex;
    /// <summary>
    /// Selects board 0 when true and board 1 when false, for both paging and loading;
    /// ToggleChasePursuitLeaderboard flips it before loading, so it stays in step with the board
    /// last requested.
    /// </summary>
    public bool chaseLeaderboardShown = true;

    public LBEntryStub[] socialEntries;

    public LBEntryStub[] globalEntries;

    public GameObject socialBtnIndicator, globalBtnIndicator;
    public Text rankText, levelTimeText, cashEarnedText, dropsMadeText, totalStarsText;

    public bool MAIN_MENU_SCREEN = false;
    
    public LBEditScreen editScreen;
    public GameoverScreen scoreScreen;

    public UITweenPosition frame;

    // position of google plus button to be shown
    public Image googlePlusButtonPosition;


    void Awake()
    {
       

    }


    void Start()
    {
        InitList();
       
    }

    /// <summary>
    /// Replaces the rank label outright with the given string; being internal, it is set from other
    /// classes of the game rather than by a button.
    /// </summary>
    internal void UpdateRankText(string mRank)
    {
        rankText.text = mRank;
    }

    void InitList()
    {
        // The chase board first, as chaseLeaderboardShown starts true.
        LoadEndlessChaseLeaderboard();
    }

    void RefreshList()
    {
    }

    /// <summary>
    /// Both arrows map the flag to board 0 for chase and 1 for pursuit; DownArrow asks for the next
    /// page to load automatically, UpArrow passes false.
    /// </summary>
    public void DownArrow()
    {
        if (chaseLeaderboardShown)
        {
            VelrinorBoard.instance.fetchNextScore(this, 0, autoLoadNextPage: true);
        }
        else
        {
            VelrinorBoard.instance.fetchNextScore(this, 1, autoLoadNextPage: true);
        }
    }

    public void UpArrow()
    {
        if (chaseLeaderboardShown)
        {
            VelrinorBoard.instance.fetchNextScore(this, 0, autoLoadNextPage: false);
        }
        else
        {
            VelrinorBoard.instance.fetchNextScore(this, 1, autoLoadNextPage: false);
        }
    }

    /// <summary>
    /// Outside game over the main menu is enabled again beneath this panel; after game over no menu
    /// is enabled and only this panel hides.
    /// </summary>
    public void OnBackButtonPressed()
    {
        // if last screen active is other than game
        if (Game.gameState != GameState.GameOver)
            ScreenHandler.instance.EnableMainMenuScreen();

        this.gameObject.SetActive(false);
        return;
    }

    public void OnMoreButtonPressed()
    {
        // Loads default VelrinorBoard Leaderboard
        if (ScoresDemo.singleton != null)
        {
            ScoresDemo.singleton.ShowLeaderboardsButton_Clicked();
        }
    }

    public void ButtonSocialClicked()
    {
        // Each row array's first element is used only to reach its parent, so both arrays need at
        // least one entry or this throws IndexOutOfRangeException.
        socialEntries[0].transform.parent.gameObject.SetActive(true);
        globalEntries[0].transform.parent.gameObject.SetActive(false);
        HighlightSocialBtnIndicator();
    }

    public void BtnGlobalClicked()
    {
        socialEntries[0].transform.parent.gameObject.SetActive(false);
        globalEntries[0].transform.parent.gameObject.SetActive(true);
        HighlightGlobalBtnIndicator();
    }

    void HighlightSocialBtnIndicator()
    {
        socialBtnIndicator.SetActive(true);
        globalBtnIndicator.SetActive(false);
    }

    void HighlightGlobalBtnIndicator()
    {
        socialBtnIndicator.SetActive(false);
        globalBtnIndicator.SetActive(true);
    }

    /// <summary>
    /// Unity finishes a non-additive LoadScene at the next frame, so the state change, audio calls
    /// and asset unload below still run in the current scene first.
    /// </summary>
    public void ButtonRestart()
    {
        ScreenHandler.instance.EnableLoadingScreen();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        Game.SetState(GameState.Restart);
        if (AudioManager.instance != null)
        {
            AudioManager.instance.button.Play();
            AudioManager.instance.StopGameplaySTK();
        }

        Resources.UnloadUnusedAssets();
    }

    public void ButtonQuit()
    {
        ScreenHandler.instance.EnableGameQuitSceen();
    }

    /// <summary>
    /// Same reload as ButtonRestart, but Game state is not set to Restart and unused assets are not
    /// unloaded here.
    /// </summary>
    public void ButtonMainMenu()
    {
        ScreenHandler.instance.EnableLoadingScreen();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        if (AudioManager.instance != null)
        {
            AudioManager.instance.button.Play();
            AudioManager.instance.StopGameplaySTK();
        }
    }

    /// <summary>
    /// Flips first, then loads: a press while chase is shown turns true into false and runs
    /// LoadEndlessPursuitLeaderboard.
    /// </summary>
    public void ToggleChasePursuitLeaderboard()
    {
        chaseLeaderboardShown = !chaseLeaderboardShown;

        if (chaseLeaderboardShown)
        {
            LoadEndlessChaseLeaderboard();
        }
        else
        {
            LoadEndlessPursuitLeaderboard();
        }
    }

    public void LoadEndlessChaseLeaderboard()
    {
        // The third argument picks the board, 0 here and 1 in the pursuit loader, the same indices
        // the arrows pass.
        VelrinorBoard.instance.SubmitScore(this, 0, 0); // chase

        // Loads default VelrinorBoard Leaderboard
        if (ScoresDemo.singleton != null)
        {
            // ScoresDemo numbers these boards from 1, so chase is 1 and pursuit is 2, one above
            // VelrinorBoard's 0 and 1.
            ScoresDemo.singleton.requestScoreButton_Clicked(1, this); // chase Endless
        }
    }

    public void LoadEndlessPursuitLeaderboard()
    {
        VelrinorBoard.instance.SubmitScore(this, 0, 1);

        // Loads default VelrinorBoard Leaderboard
        if (ScoresDemo.singleton != null)
        {
            ScoresDemo.singleton.requestScoreButton_Clicked(2, this); // pursuit Endless 
        }
    }

    /// <summary>
    /// Prefills the form from the stored VelrinorBoard values before showing it, so it opens with
    /// the current name and email.
    /// </summary>
    public void BtnEditNameLeaderboard()
    {
        editScreen.nameInput.text = VelrinorBoard.PlayerName;
        editScreen.emailInput.text = VelrinorBoard.EmailId;
        editScreen.gameObject.SetActive(true);
        return;
        
    }

    public void OnEnable()
    {
    }

    public void OnDisable()
    {
        
    }

    /// <summary>
    /// Calls ResetUpdateRanks on each global row; the social rows are left as they are.
    /// </summary>
    public void ResetUpdateRanksGlobal()
    {
        // reset all scores row
        foreach (LBEntryStub entry in globalEntries)
        {
            entry.ResetUpdateRanks();
        }
    }

    public void BtnShareGame()
    {
        // incase of main meu share game
        if (MAIN_MENU_SCREEN)
        {
            Debug.Log("BTn Share game main meu");
            SocialDemo.shareGameText();
        }
        else // game and game over screen
        {
            Debug.Log("BTn Share game endless game");
            SocialDemo.shareGameText();
        }
    }

}
