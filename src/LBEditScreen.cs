/*
 * Passes the typed name and email to VelrinorBoard on login, and hides itself on cancel.
 */
using UnityEngine;
using UnityEngine.UI;
using NinjaMission;

public class LBEditScreen : MonoBehaviour {

	public InputField nameInput;
	public InputField emailInput;
	// Use this for initialization
	void Start () {
	
	}
	
	public void ButtonLogin()
	{
		VelrinorBoard.instance.updateNameEmailId(nameInput.text,emailInput.text);
	}

	public void ButtonCancel()
	{
		gameObject.SetActive( false);
	}

}
