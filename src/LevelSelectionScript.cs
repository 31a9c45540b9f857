/*
 * Runs the mission-select menu, and hides the main menu as soon as it wakes. The arrow buttons
 * step currentMission between 0 and 2 and show only the arrows that can still move. Play loads the
 * Gameplay scene, while garage and store pass control to the matching screen. A static instance
 * points at the live object from Awake until OnDestroy.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour
{
    public static LevelSelectionScript instance;
    [Header("Color Schemes")]
    public Color lockedLevelColor;
    public Color currentLevelColor;
    public Color unlockedLevelColor;

    public int currentMission;
    public Button rightBtn;
    public Button leftBtn;
    public Transform areaBoardHolder;
    private Vector3 target;

    #region Monobehaviour Methods

    /// <summary>
    /// Needs ScreenHandler.instance to be set already, since the main menu is hidden through it.
    /// </summary>
    private void Awake()
    {
        instance = this;
        ScreenHandler.instance.mainMenuScreen.gameObject.SetActive(false);
    }

    void Update()
    {

    }
    #endregion

    #region Buttons Methods
    public void BtnSettingScreen()
    {

    }

    public void BtnGarageScreen()
    {
        RenderingEngine.rdrEngine.chooseTab(2);
        gameObject.SetActive(false);
        AudioManager.instance.button.Play();
    }

    public void BtnLeaderboardScreen()
    {
        Debug.Log("leader board");
        AudioManager.instance.button.Play();
    }

    public void BtnPlayGame()
    {
       
        ScreenHandler.instance.EnableLoadingScreen();
        // Single mode replaces every loaded scene with Gameplay; the sound and asset unload below
        // are still called in this frame.
        SceneManager.LoadScene("Gameplay", LoadSceneMode.Single);

        AudioManager.instance.button.Play();

        Resources.UnloadUnusedAssets();
    }


    public void BtnStoreScreen()
    {
        ScreenHandler.instance.EnableStoreScreen();
        gameObject.SetActive(false);
        AudioManager.instance.button.Play();
    }

    /// <summary>
    /// Brings the main menu back only when it was the last screen recorded; otherwise this panel
    /// just hides.
    /// </summary>
    public void OnBackButtonPressed()
    {
        if (Game.lastScreen == GameScreens.Menu)
        {
            ScreenHandler.instance.EnableMainMenuScreen();
        }

        this.gameObject.SetActive(false);

        AudioManager.instance.button.Play();

        return;

    }
    #endregion

    #region Mission Select Button
    /// <summary>
    /// Capped at 2: from 1 a press gives 2, shifts the target 850 left and hides the right arrow,
    /// so any further press does nothing.
    /// </summary>
    public void RightBtn()
    {
        if (currentMission < 2)
        {
            currentMission += 1;
            leftBtn.gameObject.SetActive(true);
            MoveHouse(-850);
            if (currentMission == 2)
            {
                rightBtn.gameObject.SetActive(false);
            }

            AudioManager.instance.button.Play();
        }
    }

    /// <summary>
    /// Mirror of RightBtn with a floor of 0: from 1 a press gives 0, shifts the target 850 right
    /// and hides the left arrow.
    /// </summary>
    public void LeftBtn()
    {
        if (currentMission > 0)
        {

            currentMission -= 1;
            rightBtn.gameObject.SetActive(true);
            MoveHouse(850);
            if (currentMission == 0)
            {
                leftBtn.gameObject.SetActive(false);
            }

            AudioManager.instance.button.Play();
        }
    }

    /// <summary>
    /// Changes only the x of the stored target; starting from mission 0 with target at its default
    /// zero, missions 1 and 2 give x of -850 and -1700.
    /// </summary>
    void MoveHouse(float mOffSet)
    {
        target.x += mOffSet;
        
    }
    #endregion

  
            
    
    void OnDestroy()
    {
        instance = null;
    }
}
