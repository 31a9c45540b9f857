/*
 * Holds the widgets of one character card: its price text, buy button, check mark and unlocked
 * flag. It also scales the character image up or down through a UITweenScale.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterFrame : MonoBehaviour {

	public GameObject buyButton;
	public GameObject checkMark;
	public Text priceLabel;
	public RectTransform characterImage;
	public bool unlocked;

	internal void SetPrice(float price)
	{
		priceLabel.text = string.Format ("Price : {0}",price);
	}

	internal void UpScaleImage()
	{
		characterImage.transform.GetComponent<UITweenScale> ().PlayForward ();
	}

	internal void DownScaleImage()		
	{
		characterImage.transform.GetComponent<UITweenScale> ().PlayReverse ();
	}


}
