/*
 * Runs the settings panel. Each toggle is an int of 1 or -1 that is flipped by multiplying by -1
 * and drawn by sliding its knob to x = 20 * state, so 1 sits at 20 and -1 at -20. Only the music
 * state is read from Game, written back to it, saved through Game.SaveMusicStatus and applied via
 * AudioManager; the other three toggles live in this object only. On enable it plays the frame
 * tween and gives ScoresDemo a screen position for the Google Plus button.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsScreen : MonoBehaviour
{
    public static SettingsScreen instance;
    public RectTransform musicBtn;
    public RectTransform AccBtn;
    public RectTransform invertControlBtn;
    public RectTransform qualityBtn;

    // position of google plus button to be shown
    public Image googlePlusButtonPosition;

    public UITweenPosition frame;

    /// <summary>
    /// Start replaces this value with Game.musicMuted, and the knob lands at 20 times that value,
    /// so a stored 1 or -1 puts it at 20 or -20.
    /// </summary>
    private int musicBtnState = 1;        // 1: ON, -1: OFF
    private int accBtnState = 1;        // 1: ON, -1: OFF
    private int invertBtnState = 1;        // 1: ON, -1: OFF
    private int qualityBtnState = 1;        // 1: ON, -1: OFF

    private void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        musicBtnState = Game.musicMuted;
        musicBtn.anchoredPosition = new Vector2(20 * musicBtnState, 0);

        AccBtn.anchoredPosition = new Vector2(20 * accBtnState, 0);

        invertControlBtn.anchoredPosition = new Vector2(20 * invertBtnState, 0);

        qualityBtn.anchoredPosition = new Vector2(20 * qualityBtnState, 0);
    }

    void OnEnable()
    {
        if (frame)
            frame.PlayForwardDelayed();

        #region Google Plus Button Position for Settings Screen

        if (ScoresDemo.singleton != null)
        {
            // Built in three steps: copy the button's world position, move x left by 32 times the
            // root's x scale, then mirror y about twice the root's y and subtract 32 scaled; for
            // root y 540, button y 900 and scale 1, y = 1080 - 900 - 32 = 148.
            ScoresDemo.positionGPlus = googlePlusButtonPosition.rectTransform.position;
            ScoresDemo.positionGPlus.x = googlePlusButtonPosition.rectTransform.position.x -
                googlePlusButtonPosition.rectTransform.root.transform.localScale.x * 32;       // offset for button
            ScoresDemo.positionGPlus.y = googlePlusButtonPosition.rectTransform.root.transform.position.y * 2 - googlePlusButtonPosition.rectTransform.position.y -
                googlePlusButtonPosition.rectTransform.root.transform.localScale.y * 32;      // direction of Y, top to bottom and offset of 32
            ScoresDemo.singleton.GooglePlusUpdate(true);
        }

        #endregion
    }

    #region Buttons
    public void OnBackButtonPressed()
    {
        ScreenHandler.instance.EnableMainMenuScreen();
        this.gameObject.SetActive(false);

        AudioManager.instance.button.Play();

        return;

    }

    /// <summary>
    /// Only plays the frame tween backwards; the object itself is not deactivated here.
    /// </summary>
    public void BtnDisableSettingsScreen()
    {
        frame.PlayReverse();
    }

    public void BtnShareGame()
    {
        SocialDemo.shareGameText();
    }

    public void ToggleAccelerometerButton()
    {
        accBtnState *= -1;

        AccBtn.anchoredPosition = new Vector2(20 * accBtnState, 0);

        AudioManager.instance.button.Play();

    }

    public void ToggleMusicButton()
    {
        musicBtnState *= -1;

        // The new state goes into Game first, then audio is toggled, and the status is saved only
        // after both steps.
        Game.musicMuted = musicBtnState;
        musicBtn.anchoredPosition = new Vector2(20 * musicBtnState, 0);

        AudioManager.instance.MuteUnmuteAudio();

        AudioManager.instance.button.Play();

        Game.SaveMusicStatus();

    }

    public void ToggleInvertSettingButton()
    {
        invertBtnState *= -1;

        invertControlBtn.anchoredPosition = new Vector2(20 * invertBtnState, 0);
        AudioManager.instance.button.Play();
    }

    public void ToggleQualitySettingButton()
    {
        qualityBtnState *= -1;

        qualityBtn.anchoredPosition = new Vector2(20 * qualityBtnState, 0);
        AudioManager.instance.button.Play();
    }
    
    public void BtnFacebook()
    {
        AudioManager.instance.button.Play();
        Application.OpenURL("https://www.facebook.com/example-studio");
    }

    public void BtnTwitter()
    {
        AudioManager.instance.button.Play();
        Application.OpenURL("https://twitter.com/example-studio");
    }

    public void BtnRateGame()
    {
        // Unlike the other buttons, no button sound is played before rating.
        RateGameHotfoot.RateNowStatic();
    }

    public void BtnMoreGames()
    {
        AudioManager.instance.button.Play();
        // Link for the publisher profile
        Application.OpenURL("https://play.google.com/store/search?q=pub:ExampleStudio");

    }

    void OnDestroy()
    {
        instance = null;
    }
    #endregion

    public void OnDisable()
    {
    }
}
