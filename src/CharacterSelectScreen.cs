/*
 * Runs a sideways carousel of character frames. The arrow buttons change currentIndex, shift a
 * target position by 125 units and rescale the old and new frames, while Update eases
 * itemHolderRect toward that target. The select button either makes an unlocked character current
 * and saves it, or buys a locked one when the jewel total covers its price; otherwise it opens a
 * popup that leads to the store.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterSelectScreen : MonoBehaviour 
{
	public GameObject leftButton;
	public GameObject rightButton;
	public RectTransform itemHolderRect;
	int currentIndex;
	public CharacterFrame[] characters;
	public UITweenPosition frame;
	const int  Prompt_Purchase = 1;
	const int Prompt_Store_Redirect = 2;
	public PopupScreen popupScreen;
	public Text totalMoneyLabel;
	public Text buyBtnLabel;
	public GameObject coinGO;
	float startPositionX;
	int maxFrameOffset = 1;
	int moneyToPurchase ;
	/// <summary>
	/// False until Start finishes, so the OnEnable that Unity runs before the first Start skips
	/// SetCharacterFrames.
	/// </summary>
	bool isInit;
	public int totalFrames =0;

	// Use this for initialization
	void Start () 
	{
		// The count is read from the inspector-assigned array before that array is replaced by the
		// frames found under itemHolderRect, so maxFrameOffset follows the assigned length.
		totalFrames = characters.Length;
		characters = itemHolderRect.GetComponentsInChildren<CharacterFrame>();
		maxFrameOffset = totalFrames - 1;

		currentIndex = Game.currentPlayerIndex;
		startPositionX = itemHolderRect.anchoredPosition.x;
		SetCharacterFrames ();
		isInit = true;
		for (int index = 0; index < characters.Length; index++) {
			GameData.GameCharacter data = GameData.instance.characterData[index];
			// A price of zero unlocks a character without any saved purchase.
			if(data.moneyToPurchase == 0 || Game.CheckCharacterUnlocked(index))
			{
				characters[index].unlocked = true;
			}
		}
		RefreshBuyButton ();
	}

	// Update is called once per frame
	void Update () {
		if (itemHolderRect != null) {
			// Covers part of the remaining distance each frame toward target, which only MoveFrame
			// and SetCharacterFrames change.
			itemHolderRect.anchoredPosition = Vector3.Lerp (itemHolderRect.anchoredPosition,target, Time.deltaTime * 10);
		}
	}

	public void BtnSelectCharacter()
	{
		GameData.GameCharacter data = GameData.instance.characterData[currentIndex];
		moneyToPurchase = data.moneyToPurchase;
		if (characters [currentIndex].unlocked == false) {
			ButtonClickSound();
			// An equal total is enough: 500 jewels buy a character priced at 500 and leave 0.
			if (Game.totalJewelsLeft >= moneyToPurchase) {
				UpdateCharacter (currentIndex);
				DeductMoney();
				Game.totalCharactersUnlocked++;
				Game.SaveGameSettings();
			} else {
				popupScreen.SetPopup (Prompt_Store_Redirect, "You dont have enough\n coins. Goto store?", true, true, "Yes", "No");
			}
		} else {
			Game.currentPlayerIndex = currentIndex;
			Game.SaveCurrentCharacter ();
		}
	}

	void UpdateCharacter(int mCharacterID)
	{
		characters [currentIndex].unlocked = true;
		Game.currentPlayerIndex = mCharacterID;
		Game.SavePurchasedCharacter ();
		Game.SaveCurrentCharacter ();
		Game.checkAndUnlockAcheivements (true);
		RefreshBuyButton ();
	}

	void RefreshBuyButton()
	{
		if (characters [currentIndex].unlocked) 
		{
			buyBtnLabel.text = "SELECT CHARACTER";
			coinGO.SetActive(false);
		}else 
		{
			buyBtnLabel.text = GameData.instance.characterData[currentIndex].moneyToPurchase.ToString();
			coinGO.SetActive(true);
		}
	}

	public void EnableScreen()
	{
		gameObject.SetActive (true);
	}

	public void DisableScreen()
	{
		gameObject.SetActive (false);
	}
	

	void OnEnable()
	{
		if (frame) {
			frame.PlayForwardDelayed();
		}
		RefreshMoneyText ();

		if (isInit == false) {
			return;
		}

		SetCharacterFrames ();
	}

	private void SetCharacterFrames()
	{
		// Clamps a stored index past the end, e.g. 5 with a maxFrameOffset of 3 becomes 3.
		currentIndex = Mathf.Min(currentIndex,maxFrameOffset);
		characters [currentIndex].UpScaleImage ();
		target.x = 0;
		// With a start x of 0 and index 2, the target is 0 + 125 - 250 = -125.
		MoveFrame (startPositionX + 125f - 125f * currentIndex);
		target.y = itemHolderRect.anchoredPosition.y;
		// Snaps the holder onto the target, so Update has nothing left to animate after a reset.
		itemHolderRect.anchoredPosition = new Vector3 (target.x, itemHolderRect.anchoredPosition.y, 0f);
		if (currentIndex == 0) {
			leftButton.gameObject.SetActive (false);
		}
		if (currentIndex == maxFrameOffset) {
			rightButton.gameObject.SetActive (false);
		}
	}

	public void BtnRightPressed()
	{
		if (currentIndex < maxFrameOffset) {
			characters[currentIndex].DownScaleImage();
			currentIndex++;
			leftButton.gameObject.SetActive(true);
			MoveFrame(-125f);
			characters[currentIndex].UpScaleImage();
			if (currentIndex == maxFrameOffset) {
				rightButton.gameObject.SetActive(false);
			}
			ButtonClickSound();
			RefreshBuyButton();
		}
	}

	public void BtnLeftPressed()
	{
		if (currentIndex > 0) {
			characters[currentIndex].DownScaleImage();
			currentIndex--;
			rightButton.gameObject.SetActive(true);
			MoveFrame(125f);
			characters[currentIndex].UpScaleImage();
			if (currentIndex == 0) {
				leftButton.gameObject.SetActive(false);
			}
			ButtonClickSound();
			RefreshBuyButton();
		}
	}

	Vector3 target;

	void MoveFrame(float mOffSet)
	{
		target.x+=mOffSet;
	}

	public void BtnStorePopup()
	{
		if (popupScreen) {
			// The action follows the type the popup was opened with: the store redirect opens the
			// store, and a purchase prompt completes the buy.
			if(popupScreen.popupType == Prompt_Store_Redirect)
			{
				Debug.Log("Prompt_Store_Redirect" + Game.currentScreen);
				ScreenHandler.instance.EnableStoreScreen();
			}else if(popupScreen.popupType == Prompt_Purchase)
			{
				Debug.Log("Prompt_Purchase");
				UpdateCharacter(currentIndex);
				DeductMoney();
			}
		}
	}

	void DeductMoney()
	{
		// moneyToPurchase holds the price set by BtnSelectCharacter, and nothing else assigns it.
		Game.totalJewelsLeft -= moneyToPurchase;
		Game.SaveMoneyInGame ();
		RefreshMoneyText();
		RefreshBuyButton ();
	}

	private void ButtonClickSound()
	{
		if(AudioManager.instance)
		{
			AudioManager.instance.button.Play();
		}
	}

	void RefreshMoneyText ()
	{
		totalMoneyLabel.text = Game.totalJewelsLeft.ToString(); 
	}
}
