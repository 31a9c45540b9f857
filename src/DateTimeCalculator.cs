/*
 * Runs a countdown that persists across restarts and gates a free gift. unlockState is stored in
 * PlayerPrefs as READY, IN_PROGRESS or COMPLETED. From READY, StartUnlock picks a wait from the
 * claim count, and StartTime saves the end time. Update shows the time left, and when it runs out
 * OnUnlockCompleted moves to COMPLETED. From COMPLETED, StartUnlock counts the claim and ClaimGift
 * grants 20 and returns to READY. Awake loads the state before Start rebuilds endTime from the
 * saved string.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DateTimeCalculator : MonoBehaviour {

    DateTime endTime;

    public Text notifyLabel;
    public bool upgradeStarted;
    public string timeString;
    public int seconds = 90;

    const int READY = 0;
    const int IN_PROGRESS = 1;
    const int COMPLETED = 2;

    public int unlockState;
    public GameObject target;


    // Use this for initialization
    void Awake() {
        // Loaded in Awake so it is set before Start runs ValidateUpgradeProgress; with no saved
        // key GetInt returns 0, which is READY.
        unlockState = PlayerPrefs.GetInt("unlockState");
    }

    void Start() {

        ValidateUpgradeProgress();

    }
    private void ValidateUpgradeProgress() {
        if(unlockState == IN_PROGRESS) {
            // Reads back the string StartTime wrote with endTime.ToString(), so a countdown
            // resumes after a restart.
            endTime = DateTime.Parse(PlayerPrefs.GetString("dateTimeString"));
            upgradeStarted = true;
            target.SetActive(false);
        } else {
            // Outside a countdown the saved end time is cleared.
            PlayerPrefs.SetString("dateTimeString", string.Empty);
            notifyLabel.text = string.Empty;
            if (unlockState == COMPLETED) {
                notifyLabel.text = "Claim!";
            }
        }
    }

    public void resetFreeGameButton() {
        target.gameObject.SetActive(true);
    }

    void Update() {
        if(unlockState != IN_PROGRESS) {
            return;
        }
        // Only hours, minutes and seconds are shown, unpadded; 90 seconds left reads "0:1:30".
        TimeSpan diff = endTime - DateTime.Now;
        notifyLabel.text = diff.Hours + ":" + diff.Minutes + ":" + diff.Seconds;

        // OnUnlockCompleted leaves IN_PROGRESS, so the early return above stops all later frames
        // and this fires once per countdown.
        if(diff.TotalSeconds <= 0) {
            OnUnlockCompleted();
        }
    }

    void StartTime(int mSeconds) {
        TimeSpan ts = TimeSpan.FromSeconds(mSeconds);
        // The end time and state are saved together so a restart resumes the same countdown.
        endTime = DateTime.Now.Add(ts);
        unlockState = IN_PROGRESS;
        PlayerPrefs.SetString("dateTimeString", endTime.ToString());
        PlayerPrefs.SetInt("unlockState", unlockState);
    }

    public void StartUnlock() {
        if(unlockState == READY) {
            upgradeStarted = true;
            // The wait grows with claims, upper bounds inclusive: counter 0 gives 5 s, 2 gives 30
            // s, 3 gives 180 s, 25 gives 1800 s, above 50 gives 10800 s.
            if(Game.freeCoinsClaimedCounter == 0) {
                seconds = 5;
            } else if (Game.freeCoinsClaimedCounter > 0 && Game.freeCoinsClaimedCounter <=2) {
                seconds = 30;
            } else if(Game.freeCoinsClaimedCounter > 2 && Game.freeCoinsClaimedCounter <= 5) {
                seconds = 180;
            } else if(Game.freeCoinsClaimedCounter > 5 && Game.freeCoinsClaimedCounter <= 10) {
                seconds = 300;
            } else if(Game.freeCoinsClaimedCounter > 10 && Game.freeCoinsClaimedCounter <= 20) {
                seconds = 600;
            } else if(Game.freeCoinsClaimedCounter > 20 && Game.freeCoinsClaimedCounter <= 30) {
                seconds = 1800;
            } else if(Game.freeCoinsClaimedCounter > 30 && Game.freeCoinsClaimedCounter <= 40) {
                seconds = 3600; 
            } else if(Game.freeCoinsClaimedCounter > 40 && Game.freeCoinsClaimedCounter <= 50) {
                seconds = 7200;
            } else {
                seconds = 10800;
            }
            StartTime(seconds);
            target.SetActive(false);
        } else if(unlockState == COMPLETED) {
            // The counter is raised before ClaimGift, so the next StartUnlock uses the next tier.
            Game.freeCoinsClaimedCounter++;
            ClaimGift();
        }
    }

    /// <summary>
    /// Saves COMPLETED and clears the end time, so a restart takes the else branch of
    /// ValidateUpgradeProgress and shows "Claim!" again.
    /// </summary>
    void OnUnlockCompleted() {
        upgradeStarted = false;
        unlockState = COMPLETED;
        PlayerPrefs.SetString("dateTimeString", string.Empty);
        PlayerPrefs.SetInt("unlockState", unlockState);
        notifyLabel.text = "Claim!";
        target.SetActive(true);
    }

    /// <summary>
    /// Saves READY, then adds 20 to both the spendable and the lifetime totals, updates the
    /// game-over label, saves, and shows the gift popup.
    /// </summary>
    void ClaimGift() {
        unlockState = READY;
        PlayerPrefs.SetString("dateTimeString", string.Empty);
        PlayerPrefs.SetInt("unlockState", unlockState);
        notifyLabel.text = string.Empty;
        target.SetActive(false);
        Debug.Log("Gift Claimed . Give 20 coins");
        Game.totalJewelsLeft = Game.totalJewelsLeft + 20;
        Game.lifeTimeCoinsCollected = Game.lifeTimeCoinsCollected + 20;
        ScreenHandler.instance.gameOverScreen.totalStarsLabel.text = Game.totalJewelsLeft.ToString();
        Game.SaveGameSettings();

        ScreenHandler.instance.gameOverScreen.DisplayFreeGiftPopup();
    }

    
}
