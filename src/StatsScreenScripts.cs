/*
 * Fills the stats labels from Game's static counters each time the screen is enabled, then plays
 * the frame's intro tween.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatsScreenScripts : MonoBehaviour {
    public Text totalGamesPlayed;
    public Text totalCoinsCollected;
    public Text totalShieldsCollected;
    public Text totalDashCollected;
    public Text allTimeAvgScore;
    public Text characterUnlocked;
    public Text todayAvgScore;
    public Text sessionAvgScore;
    public Text todaybestScore;
    public Text sessionbestScore;

    public UITweenPosition frame;

    public void Start() {

        
    }

    public void OnEnable() {
        totalGamesPlayed.text = Game.gamesPlayed.ToString();
        totalCoinsCollected.text = Game.lifeTimeCoinsCollected.ToString();
        // This label shows Game.maxCoinCollectedInGame.
        totalShieldsCollected.text = Game.maxCoinCollectedInGame.ToString();
        // Counts the true entries of the achievement array, so 3 of 10 shows "3/10". When the
        // array is null the label keeps its previous text.
        if(ScoresDemo.achievementsCompleted!=null){
            int completed = 0;
            for(int i =0; i <ScoresDemo.achievementsCompleted.Length; i++){
                if(ScoresDemo.achievementsCompleted[i])
                    completed++;
            }
            totalDashCollected.text = "" +completed +"/" + ScoresDemo.achievementsCompleted.Length;
        }
        // Each average shows 0 when no games were played, which avoids dividing by zero.
        allTimeAvgScore.text = Game.gamesPlayed <= 0 ? "" + 0 : (Game.allTimeTotalScore / Game.gamesPlayed).ToString();
        characterUnlocked.text = Game.totalCharactersUnlocked.ToString();

        todayAvgScore.text = Game.dayTotalGamesPlayed <=0 ? "" + 0 : (Game.dayTotalScore / Game.dayTotalGamesPlayed).ToString();
        sessionAvgScore.text = Game.sessionTotalGamesPlayed <= 0 ? "" + 0 : (Game.sessionTotalScore / Game.sessionTotalGamesPlayed).ToString();
        todaybestScore.text = Game.dayBestScore.ToString();
        sessionbestScore.text = Game.sessionBestScore.ToString();

        frame.PlayForward();
    }

}
