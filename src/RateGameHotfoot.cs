using UnityEngine;

/// <summary>
/// Opens the game's store page and records that the game was rated.
/// </summary>
public class RateGameHotfoot : MonoBehaviour {

	public static void RateNowStatic () {
		Application.OpenURL ("market://details?id=" + ScoresDemo.packageName);
		Game.SaveRatedGame (1);
	}

	// The review prompt's button: rates and hides the prompt.
	public void RateNow () {
		RateNowStatic ();
		if (ScreenHandler.instance != null && ScreenHandler.instance.reviewGameScreen != null) {
			ScreenHandler.instance.reviewGameScreen.SetActive (false);
		}
		if (AudioManager.instance != null) {
			AudioManager.instance.button.Play ();
		}
	}
}
