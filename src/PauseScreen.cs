/*
 * Shows the pause menu. Enabling it hides the gameplay screen and places the music toggle from the
 * saved mute state, and disabling it brings the HUD back. Resume, main menu and restart each hide
 * this screen first; main menu and restart then reload the active scene and restore
 * Game.timeScaleInGame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseScreen : MonoBehaviour
{
	public Text  missionText;
	public Text timeValue;
	public Text moneyValue;
	public Slider healthSliderValue;
	public RectTransform musicBtn;
	int musicBtnState = 1;
	// Use this for initialization
	void Start () {
		missionText.text = "Paused";
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnBackButtonPressed()
	{	
		gameObject.SetActive(false);
		AudioManager.instance.button.Play ();
	}

	public void BtnResumeGame()
	{
		OnBackButtonPressed ();
		GameManager.instance.ResumeGame ();
	}

	public void BtnMainMenu()
	{
		OnBackButtonPressed ();
		ScreenHandler.instance.EnableLoadingScreen ();
		Time.timeScale = Game.timeScaleInGame;
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}

	public void BtnRestartGame()
	{
		OnBackButtonPressed ();
		ScreenHandler.instance.EnableLoadingScreen ();
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		Game.SetState(GameState.Restart);
		Time.timeScale = Game.timeScaleInGame;
	}

	void OnEnable()
	{
		ScreenHandler.instance.gameplayScreen.SetActive (false);
		musicBtnState = Game.musicMuted;
		musicBtn.anchoredPosition = new Vector2 (20 * musicBtnState, 0f);
	}

	void OnDisable()
	{
		ScreenHandler.instance.EnableGameplayHUDSceen ();
	}

	public void ToggleMusicButton()
	{
		// Flipping the sign moves the knob between x 20 and x -20; a value of 1 is treated as
		// muted and also mutes gameplay audio.
		musicBtnState *=-1;
		musicBtn.anchoredPosition = new Vector2 (20 * musicBtnState, 0f);
		Game.musicMuted = musicBtnState;
		if(AudioManager.instance != null)
		{
			AudioManager.instance.MuteUnmuteAudio();
			if (Game.musicMuted == 1) {
				AudioManager.instance.MuteGamePlay ();
				AudioManager.instance.button.Play ();
			}
		}
		Game.SaveMusicStatus ();
	}
}
