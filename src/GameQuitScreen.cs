using UnityEngine;

/// <summary>
/// Quit confirmation; back only hides the screen.
/// </summary>
public class GameQuitScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void BtnQuitGame()
	{
		Application.Quit ();
	}

	public void OnBackbuttonPressed()
	{
		gameObject.SetActive (false);
	}
}
