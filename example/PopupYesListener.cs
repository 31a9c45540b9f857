// The popup's Yes button has a second listener in the scene, as the inspector wires a button's
// OnClick: the characters screen's BtnStorePopup, which acts on its own prompts (the "not enough
// coins" prompt opens the store) and ignores the other popup types.
using UnityEngine;

public class PopupYesListener : MonoBehaviour
{
	public CharacterSelectScreen characters;

	void yesButton()
	{
		if (characters != null)
			characters.BtnStorePopup();
	}
}
