/*
 * Counts the score and collected stars for one run and updates the HUD labels. It fires the
 * best-score effect when the score passes Game.bestScore and raises three achievement flags. The
 * single-point AddScore also starts a background color change every fifth point; the multi-point
 * overload does not.
 */
using UnityEngine;

public class ScoreVelrinorManager : MonoBehaviour {
	/// <summary>
	/// Set in Awake and cleared in OnDestroy; GameManager reads score through it at game over.
	/// </summary>
	public static ScoreVelrinorManager instance;

	public int score;
	public int stars;

	public int shieldsCount;
	public int dashCount;

	public float multiplierValue = 1.0f;
	void Awake () {
		instance = this;

	}
	
	void Start () {
		score = 0;
		stars = 0;
	}
	void OnDestroy() {
		instance = null;
	}

	public void AddCoins () 
	{
		stars ++;
		HudScreen.instance.gameStarsLabel.text = stars.ToString ();
	}
	public void AddScore () 
	{
		score ++;
		HudScreen.instance.scoreLabel.text = score.ToString();
        HudScreen.instance.scoreTextMesh.text = score.ToString();
        // Fires on the point that moves the score past the best: with a best of 12, it fires when
        // the score goes from 12 to 13. A best of 0 never triggers it.
        if (Game.bestScore > 0 && Game.bestScore == score - 1) {
			HudScreen.instance.ActivateBestScoreEffect ();
			AudioManager.instance.kick.Play ();

		}
		// Achievements are raised once and only here: above 50 with no shields, above 200 with no
		// shields or dashes, and above 50 with no stars.
		if (Game.achievementRealNinja == 0 && score > 50 && shieldsCount == 0) {
			Game.achievementRealNinja = 1;
		}
		if (Game.achievementLightingFastBuddha == 0 && score >200 && (shieldsCount + dashCount) == 0) {
			Game.achievementLightingFastBuddha = 1;
		}
		if (Game.achievementBuddha == 0 && score > 50 && stars == 0) {
			Game.achievementBuddha = 1;
		}
		// Every fifth point, such as 5, 10 or 15, starts a background transition.
		if (score % 5 == 0) {
			backgroundColorChange.instance.startTransition ();
		}
	}

	public void AddScore (int value) 
	{
		score += value; 

		HudScreen.instance.scoreLabel.text = score.ToString();
        HudScreen.instance.scoreTextMesh.text = score.ToString();
        // The range check catches a jump past the best: with a best of 12, a score of 10 plus 5
        // gives 15, and 12 is at least 10 and below 15, so the effect fires.
        if (Game.bestScore > 0 && Game.bestScore >= (score-value) && Game.bestScore < score) {
			HudScreen.instance.ActivateBestScoreEffect ();

			AudioManager.instance.kick.Play ();
		}

		if (Game.achievementRealNinja == 0 && score > 50 && shieldsCount == 0) {
			Game.achievementRealNinja = 1;
		}
		if (Game.achievementLightingFastBuddha == 0 && score >200 && (shieldsCount + dashCount) == 0) {
			Game.achievementLightingFastBuddha = 1;
		}
		if (Game.achievementBuddha == 0 && score > 50 && stars == 0) {
			Game.achievementBuddha = 1;
		}
	}
}
