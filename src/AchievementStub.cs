/*
 * Shows one objective row: a description text plus a tick object. The claimed state turns the tick
 * on, and the locked and unlocked states turn it off.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementStub : MonoBehaviour {

	public Text descriptionText;
	public Image bg;
	public GameObject tickGO;
	// Use this for initialization
	void Start () {
	
	}

	internal void AchievementLockedUI(Color targetColor)
	{
		tickGO.SetActive (false);
	}

	internal void AchievementUnlockedUI(Color targetColor)
	{
		tickGO.SetActive (false);
	}

	internal void AchievementClaimedUI(Color targetColor)
	{
		tickGO.SetActive (true);
	}

	internal void SetMoneyText(int mValue)
	{
	}

}
