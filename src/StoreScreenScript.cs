/*
 * Drives the store panel. Awake publishes the instance, and OnDestroy clears it. Left and right
 * buttons page a horizontal strip of packs by moving target.x 280 units, and Update eases
 * frameTransform toward target. Packs and ad removal go through IAPDemo. Video ads try Chartboost,
 * then the Unity Ads wrapper, and both reward handlers add 20 coins, save, count the view and
 * refresh the labels.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;

public class StoreScreenScript : MonoBehaviour {
    
    public static StoreScreenScript instance;
    public Text moneyLabel;
    public Text starLabel;
    public GameObject leftButton;
    public GameObject rightButton;
    public GameObject removeads;
    public GameObject noVideoAdsPopUp;

    public RectTransform frameTransform;
    /// <summary>
    /// The page the strip shows; the arrow buttons keep it between 0 and maxFrameOffset.
    /// </summary>
    int currentIndex;
    /// <summary>
    /// Only x is ever assigned, so the strip's y and z are pulled toward 0.
    /// </summary>
    Vector3 target;
    int maxFrameOffset = 4;
    /// <summary>
    /// Removes one page: maxFrameOffset is 3 + (-1) = 2, or 2 + (-1) = 1 with ads removed.
    /// </summary>
    int extraFrames = -1;
    public RectTransform starPackFrame; 
    public RectTransform removeAdsFrame;

    public UITweenPosition frame;

    void Awake() {
        instance = this;
    }
    // Use this for initialization
    void Start() {
        if(currentIndex == 0) {
            MoveFrame(0);
            leftButton.gameObject.SetActive(false);
            // MoveFrame(0) leaves target.x at 0, so the current anchored x is taken instead and
            // the strip does not slide on start.
            target.x = frameTransform.anchoredPosition.x;
        } else if(currentIndex == 1) {
            MoveFrame(-140);
        } else { 
            MoveFrame(-560);
            rightButton.gameObject.SetActive(false);
        }

        moneyLabel.text = Game.totalJewelsLeft.ToString();
        starLabel.text = Game.totalStars.ToString();

        ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.HomeScreen);
        maxFrameOffset = 3 + extraFrames;

        // With ads removed the remove-ads frame is hidden, the star pack is moved into its place,
        // and a page is dropped.
        if(Game.adsRemoved == 1) {
            starPackFrame.anchoredPosition = new Vector3(-400, 0, 0);
            removeAdsFrame.gameObject.SetActive(false);
            MoveFrame(-145);
            maxFrameOffset = 2 + extraFrames;
            // Snaps straight to the new target.x so no slide is seen.
            frameTransform.localPosition = new Vector3(target.x, frameTransform.localPosition.y, 0);
        }
    }

    void OnEnable() {
        moneyLabel.text = Game.totalJewelsLeft.ToString();
        starLabel.text = Game.totalStars.ToString();
        if(frame)
            frame.PlayForwardDelayed();

        // Gives the remove-ads button selection focus each time the store opens.
        EventSystem.current.SetSelectedGameObject(removeads);
    }

    // Update is called once per frame
    void Update() {
        // At 60 fps, t is about 0.17, so each frame covers about a sixth of the remaining
        // distance.
        if(frameTransform != null)
            frameTransform.localPosition = Vector3.Lerp(frameTransform.localPosition, target, Time.deltaTime * 10);
    }

    private void OnDestroy() {
        instance = null;
    }

    public void OnBackButtonPressed() {

        // In GameOver the store only hides, without sound. Otherwise it returns to the main menu
        // only when the menu was the last screen; from anywhere else it stays open.
        if(Game.gameState == GameState.GameOver) {
            this.gameObject.SetActive(false);
            return;
        } else {
            if(Game.lastScreen == GameScreens.Menu) {
                ScreenHandler.instance.EnableMainMenuScreen();
                this.gameObject.SetActive(false);
            }
        }
        AudioManager.instance.button.Play();
    }


    public void ButtonRemoveAds() {
        IAPDemo.buyItem(IAPDemo.item4);
        AudioManager.instance.button.Play();
        if(AnalyticsDemo.instance != null)
            AnalyticsDemo.instance.SendAnalyticsResult("Remove_Ads");
    }

    
   public void ButtonWatchVideoAd() {
        if(ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.HomeScreen)){
            // Subscribed only just before showing, once: a handler left from a video closed before
            // its end is removed first, so repeated presses do not double the reward.
            ChartboostSDK.Chartboost.didCompleteRewardedVideo -= HandledidCompleteRewardedVideo;
            ChartboostSDK.Chartboost.didCompleteRewardedVideo += HandledidCompleteRewardedVideo;

            ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.HomeScreen);

        } else if(VelrinorUnityAds.isReady(VelrinorUnityAds.ZoneRewardString)) {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;
            VelrinorUnityAds.ShowAds(VelrinorUnityAds.ZoneRewardString, options);

        } else {
           noVideoAdsPopUp.gameObject.SetActive(true);
        }

        AudioManager.instance.button.Play();

        if(AnalyticsDemo.instance != null)
            AnalyticsDemo.instance.SendAnalyticsResult("Watch_Video_Ad");
    }

    /// <summary>
    /// Only a finished ad pays the reward. Skipped or failed ads are only logged.
    /// </summary>
    public static void HandleShowResult(ShowResult result) {
        if(result == ShowResult.Finished) {
            Game.totalJewelsLeft = Game.totalJewelsLeft + 20;
            Game.SaveMoneyInGame();
            if(ScreenHandler.instance != null)
                ScreenHandler.instance.gameOverScreen.refreshCoinLabel();
            Game.videoAdsCount++;
            Game.SaveVideoAdsCount();
            if(ScreenHandler.instance != null)
                ScreenHandler.instance.storeScreen.GetComponent<StoreScreenScript>().RefreshMoneyText();

        } else if(result == ShowResult.Skipped) {
            Debug.Log("The ad was skipped before reaching the end.");
        } else if(result == ShowResult.Failed) {
            Debug.LogError("The ad failed to be shown.");
        }
    }

    /// <summary>
    /// Same reward as a finished Unity ad. It unsubscribes itself so one subscription pays once.
    /// </summary>
    public static void HandledidCompleteRewardedVideo(ChartboostSDK.CBLocation arg1, int arg2) {
        Game.totalJewelsLeft = Game.totalJewelsLeft + 20;
        Game.SaveMoneyInGame();

        if(ScreenHandler.instance != null)
            ScreenHandler.instance.gameOverScreen.refreshCoinLabel();
        Game.videoAdsCount++;
        Game.SaveVideoAdsCount();

        if(ScreenHandler.instance != null)
            ScreenHandler.instance.storeScreen.GetComponent<StoreScreenScript>().RefreshMoneyText();
        ChartboostSDK.Chartboost.didCompleteRewardedVideo -= HandledidCompleteRewardedVideo;

    }

    public void ButtonMoneyPack1() {
        AudioManager.instance.button.Play();
        IAPDemo.buyItem(IAPDemo.item1);

    }

    public void ButtonMoneyPack2() {
        AudioManager.instance.button.Play();
        IAPDemo.buyItem(IAPDemo.item2);
    }

    public void ButtonMoneyPack3() {
        AudioManager.instance.button.Play();
        IAPDemo.buyItem(IAPDemo.item3);

    }

    /// <summary>
    /// Private, but the static handlers reach it through the store screen's component, since they
    /// belong to the same class.
    /// </summary>
    private void RefreshMoneyText() {
        moneyLabel.text = Game.totalJewelsLeft.ToString();
        starLabel.text = Game.totalStars.ToString();

    }


    /// <summary>
    /// Each step right lowers target.x by 280; reaching maxFrameOffset hides the right button.
    /// </summary>
    public void BtnRightPressed() {
        if(currentIndex < maxFrameOffset) {
            currentIndex++;
            leftButton.gameObject.SetActive(true);
            MoveFrame(-280);

            if(currentIndex == maxFrameOffset)
            { 
                rightButton.gameObject.SetActive(false);
            }
            AudioManager.instance.button.Play();
        }

    }

    /// <summary>
    /// Mirrors BtnRightPressed: it raises target.x by 280 and hides the left button at index 0.
    /// </summary>
    public void BtnLeftPressed() {
        if(currentIndex > 0) {
            currentIndex--;
            rightButton.gameObject.SetActive(true);
            MoveFrame(280);

            if(currentIndex == 0)
                leftButton.gameObject.SetActive(false);
            AudioManager.instance.button.Play();
        }
    }


    
    /// <summary>
    /// Only the destination changes here; Update produces the motion.
    /// </summary>
    private void MoveFrame(float mOffSet) {
        target.x = target.x + mOffSet;
    }

    /// <summary>
    /// Plays the button sound and asks IAPDemo to restore earlier purchases.
    /// </summary>
    public void BtnRestore() {
        AudioManager.instance.button.Play();
        IAPDemo.restoreClicked();

    }

}
