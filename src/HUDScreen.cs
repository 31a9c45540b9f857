/*
 * Drives the in-game HUD. It exposes itself through a static instance set in Awake and cleared in
 * OnDestroy, fills the score and star labels from ScoreVelrinorManager at Start, and lets gameplay
 * code update them later. Enabling the HUD hides ads, and disabling it shows them again. Buttons
 * pause, restart by reloading the scene, and shrink or restore a button's scale on press.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class HudScreen : MonoBehaviour {

	public static HudScreen instance;
	public Text scoreLabel;
	public Text resumeTimeLabel;
	public Text checkpointLabel;
	public Text gameStarsLabel;
	public Text copCountLabel;
	public TextMesh scoreTextMesh;

	public GameObject hudRivet;
	public GameObject controlRivet;

	public GameObject stubIntelMessage;
	
	public Color[] counterColors;
	float maxSpeed=100f;


	void Awake()
	{
		instance = this;
	}
	
	void Start () 
	{
		// ScoreVelrinorManager must already exist when this Start runs.
		gameStarsLabel.text = ScoreVelrinorManager.instance.stars.ToString();
		scoreLabel.text = ScoreVelrinorManager.instance.score.ToString ();
		scoreTextMesh.text = ScoreVelrinorManager.instance.score.ToString ();
	}

	public void OnBackButtonPressed()
	{
		gameObject.SetActive(false);
	}
	
	public void ButtonRestart()
	{
		ScreenHandler.instance.EnableLoadingScreen();
		SceneManager.LoadScene(SceneManager.GetActiveScene().name, LoadSceneMode.Single);
		AudioManager.instance.button.Play();
	}
	
	public void ButtonPauseGame()
	{
		GameManager.instance.PauseGame ();
		AudioManager.instance.button.Play();
	}

	public void ButtonRestart11()
	{
		// Loads the scene named Gameplay rather than the active scene.
		SceneManager.LoadScene("Gameplay", LoadSceneMode.Single);
		AudioManager.instance.button.Play();
	}

	internal void UpdateCashLabel (int mCash)
	{
		scoreLabel.text = mCash.ToString ();
	}

	internal void UpdateTotalStarsLabel (int stars)
	{
		gameStarsLabel.text = stars.ToString ();
	}

	void OnEnable()
	{
		Advertisements.visibilityChangeAd (false);
	}
	void OnDisable()
	{
		Advertisements.visibilityChangeAd (true);
	}

	internal void DisableDropMadeText ()
	{
	}

	void OnDestroy()
	{
		instance = null;
	}

	internal void ActivateBestScoreEffect ()
	{
		controlRivet.SetActive (true);
	}

	public void SetScalePressed(Transform btnTransform)
	{
		// A pressed button shrinks to 80% of its size; SetScaleUnpressed sets it back to one.
		btnTransform.localScale = Vector3.one * .8f;
	}

	
	public void SetScaleUnpressed(Transform btnTransform)
	{
		btnTransform.localScale = Vector3.one ;
	}
}
