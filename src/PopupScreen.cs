/*
 * Backs one shared yes/no dialog. SetPopup stores an integer code, fills the text, shows or hides
 * each button, and activates the object. OnEnable then plays the frame's intro tween. yesButton
 * and noButton switch on the same code to run that popup's action, and either one ends by
 * reversing the tween.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PopupScreen : MonoBehaviour {
    public UITweenPosition frame;
    public Text message;
    public RectTransform negativeBtn;
    public RectTransform positiveBtn;
    public Text pText;
    public Text nText;

    /// <summary>
    /// Set only by SetPopup. A code with no case in a switch does nothing there but close.
    /// </summary>
    internal int popupType;

    private void OnEnable() {
        // Runs on every activation, including the one at the end of SetPopup, so the frame
        // animates in each time a popup opens.
        frame.PlayForwardDelayed();
    }

    /// <summary>
    /// A false flag hides that button, so a popup that passes noEnabled false offers only the
    /// positive action.
    /// </summary>
    public void SetPopup(int pType, string mMessage, bool yesEnabled = true, bool noEnabled = true, string pButtonName = "Yes", string nButtonName = "No") {
        popupType = pType;
        message.text = mMessage;
        positiveBtn.gameObject.SetActive(yesEnabled);
        negativeBtn.gameObject.SetActive(noEnabled);
        pText.text = pButtonName;
        nText.text = nButtonName;
        // Activated last so the message and labels are already set when OnEnable starts the tween.
        gameObject.SetActive(true);

    }

    public void yesButton() {

        switch(popupType) {
            case 101:
                AudioManager.instance.button.Play();
                break;
            case 102:
                AudioManager.instance.button.Play();
                break;
            case 103:
                AudioManager.instance.button.Play();
                break;
            // Statics keep their values through a scene load, so the reloaded scene starts on the
            // menu screen with tab 0.
            case 155:
                Game.currentScreen = GameScreens.Menu;
                ScreenHandler.instance.loadingScreen.SetActive(true);
                // The chained assignment sets both the game's current tab and the base screen tab
                // to 0.
                RenderingEngine.baseScreenTabHome = Game.currentTab = 0;
                Game.isHomeScreenVisible = true;
                Advertisements.visibilityChangeAd(true);

                Scene scenename = SceneManager.GetActiveScene();
                SceneManager.LoadScene(scenename.name);
                AudioManager.instance.button.Play();
                break;
            // Restarts play by setting hero state, clearing game over and resetting the objective
            // counter before reloading the active scene.
            case 156:
                AudioManager.instance.UnmuteMuteGamePlay();
                Game.changeHeroTexture = true;
                Game.changeOtherCarTexture = true;
                Game.currentScreen = GameScreens.Play;
                NinjaMission.GameController.gameInstance.hero.state = 1;
                NinjaMission.GameController.gameOver = false;
                ScreenHandler.instance.loadingScreen.SetActive(true);
                Advertisements.visibilityChangeAd(false);
                Game.isHomeScreenVisible = false;
                NinjaMission.GameController.showObjectiveScreenCounter = 0;
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                Game.SetState(GameState.Restart);
                AudioManager.instance.button.Play();

                break;
            case 154:
                Purchaser.singleton.BuyAction(Purchaser.item5);
                AudioManager.instance.button.Play();

                break;

            case 151:
                RenderingEngine.rdrEngine.scrollRectStore.verticalNormalizedPosition = 0.2f;
                RenderingEngine.rdrEngine.chooseTab(1);
                AudioManager.instance.button.Play();
                break;
            // The save-me cost grows by 500 with each earlier use: saveMeUsed 0 costs 500 and 2
            // costs 1500. The new balance goes to all three coin labels before play resumes.
            case 153:
                Game.totalJewelsLeft = Game.totalJewelsLeft - (500 + RenderingEngine.rdrEngine.saveMeUsed * 500);
                Game.SaveGameSettings();
                RenderingEngine.rdrEngine.storeScreenTotalCoins.text = Game.totalJewelsLeft.ToString();
                RenderingEngine.rdrEngine.powerScreenTotalCoins.text = Game.totalJewelsLeft.ToString();
                RenderingEngine.rdrEngine.gameOverScreentotalCoins.text = Game.totalJewelsLeft.ToString();
                NinjaMission.GameController.gameInstance.saveMeFn();
                RenderingEngine.rdrEngine.ResumeGameSaveMe();
                AudioManager.instance.button.Play();
                break;
            // Opens store tab 1 at scroll 0.2, like code 151, but sets tab and scroll in the other
            // order.
            case 152:
                RenderingEngine.rdrEngine.chooseTab(1);
                RenderingEngine.rdrEngine.scrollRectStore.verticalNormalizedPosition = 0.2f;
                AudioManager.instance.button.Play();
                break;
            // Grants 500 coins and pushes freeCoinStartTime to now plus 30 minutes before saving.
            case 201:
                Game.totalJewelsLeft = Game.totalJewelsLeft + 500;
                RenderingEngine.rdrEngine.storeScreenTotalCoins.text = Game.totalJewelsLeft.ToString();
                RenderingEngine.rdrEngine.powerScreenTotalCoins.text = Game.totalJewelsLeft.ToString();
                RenderingEngine.rdrEngine.gameOverScreentotalCoins.text = Game.totalJewelsLeft.ToString();
                RenderingEngine.freeCoinStartTime = DateTime.Now;
                RenderingEngine.freeCoinStartTime = RenderingEngine.freeCoinStartTime.AddMinutes(30);
                Game.SaveGameSettings();
                AudioManager.instance.button.Play();
                break;
            // On this code yes opens the leaderboard, and no opens achievements.
            case 541:
                AudioManager.instance.button.Play();
                GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI();

                break;
            case 187:
                AudioManager.instance.button.Play();
                break;
            case 197:
                AudioManager.instance.button.Play();
                break;
        }

        // Every code, listed or not, closes the frame.
        frame.PlayReverse();
    }
    /// <summary>
    /// Most codes only play the sound. Codes 187 and 197 start purchases, 541 opens achievements,
    /// and 201 has no case, so it closes silently.
    /// </summary>
    public void noButton() {
        switch(popupType) {
            case 101:
                AudioManager.instance.button.Play();
                break;
            case 102:
                AudioManager.instance.button.Play();
                break;
            case 103:
                AudioManager.instance.button.Play();
                break;
            case 155:
                AudioManager.instance.button.Play();
                break;
            case 156:
                AudioManager.instance.button.Play();
                break;

            case 154:
                AudioManager.instance.button.Play();
                break;
            case 151:
                AudioManager.instance.button.Play();
                break;
            case 153:
                AudioManager.instance.button.Play();
                break;
            case 152:
                AudioManager.instance.button.Play();
                break;
            case 187:
                Purchaser.singleton.BuyAction(Purchaser.item6);
                AudioManager.instance.button.Play();
                break;
            case 197:
                Purchaser.singleton.BuyAction(Purchaser.item7);
                AudioManager.instance.button.Play();
                break;
            case 541:
                AudioManager.instance.button.Play();
                GooglePlayGames.PlayGamesPlatform.Instance.ShowAchievementsUI();

                break;
        }

        frame.PlayReverse();
    }


}
