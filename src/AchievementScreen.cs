using UnityEngine;
using UnityEngine.UI;
using NinjaMission;

/// <summary>
/// Lists every objective as a row cloned from the skeleton, lets the player claim coin rewards, and
/// turns the skip label to "Next" once every row to claim has been claimed outside the main menu.
/// </summary>
public class AchievementScreen : MonoBehaviour {

	public UITweenPosition frame;
	public GameObject skeleton;
	public Transform stubParent;

	public Color lockedColor;
	public Color toClaimColor;
	public Color claimedColor;
	public bool MAIN_MENU;
	public Text moneyLabel;
	int achievementToClaim;
	public Text skipLabel;

	// Use this for initialization
	void Start () 
	{
		// The skeleton's parent is used as the list parent, so any value set on stubParent in the
		// inspector is overwritten here.
		stubParent = skeleton.transform.parent;
		InitAchievementGameplay ();
	}
	void InitAchievementGameplay()
	{

		// One row per first-dimension entry of objectiveText; the second column is an optional
		// suffix and is left out when null.
		for (int i = 0; i < GameController.objectiveText.GetLength(0); i++) {
			GameObject go = Instantiate(skeleton);
			go.transform.SetParent(stubParent);
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = new Vector3(270f,-40f,0f);
			AchievementStub stub = go.GetComponent<AchievementStub>();
			stub.descriptionText.text = GameController.objectiveText[i,0] + ((GameController.objectiveText[i, 1] == null) ? string.Empty : " " + GameController.objectiveText[i, 1]);

			stub.AchievementUnlockedUI (toClaimColor);
			// Rows whose objective is already set get the tick shown at build time.
			if(GameController.objectiveArray[i])
			{
				stub.AchievementClaimedUI(toClaimColor);
			}

			// The row name is the achievement index, and ClaimAchievements parses it back with
			// int.Parse, so renaming rows breaks claiming.
			go.name = "" + i;
			go.SetActive(true);
			// Counts the rows completed and not yet claimed, so the "Next" label appears once all of
			// them are claimed on this screen.
			if(ScoresDemo.achievementsCompleted[i] && !ScoresDemo.achievementsClaimed[i])
			{
				achievementToClaim++;
			}
		}
	}

	public void OnBackButtonPressed()
	{
		if (ScreenHandler.instance) {
			ScreenHandler.instance.EnableMainMenuScreen();
		}
		gameObject.SetActive(false);
		if(AudioManager.instance)
		{
			AudioManager.instance.button.Play();
		}
	}

	void OnEnable()
	{
		if (frame) {
			frame.PlayForwardDelayed();
		}
		RefreshMoneyLabel ();
	}


	public void ClaimAchievements(Transform btn)
	{
		int tag = int.Parse (btn.name);

		// The tick is shown even when the reward is not granted below.
		btn.GetComponent<AchievementStub> ().AchievementClaimedUI (claimedColor);
		// The reward is paid only when the achievement is completed and not yet claimed, so a
		// second press on the same row pays nothing.
		if (ScoresDemo.achievementsCompleted [tag] == true && ScoresDemo.achievementsClaimed [tag] == false) {
			Game.PersitAchievementsClaimed (tag);
			// Example: with 500 coins and a reward of 50, the balance becomes 550 and is saved
			// right away.
			Game.totalJewelsLeft += GameVariables.achievements [tag].moneyToClaim;
			Game.SaveMoneyInGame ();
			RefreshMoneyLabel();
			if(MAIN_MENU == false)
			{
				if(--achievementToClaim <= 0)
				{
					if(skipLabel)
					{
						skipLabel.text = "Next";
					}
				}
			}
		}

	}

	void RefreshMoneyLabel()
	{
		if (moneyLabel) {
			moneyLabel.text = Game.totalJewelsLeft.ToString ();
			if (ScreenHandler.instance) {
			}

		}
	}

	public void BtnSkipAchievementScreen()
	{
		if (MAIN_MENU == false) {
			gameObject.SetActive(false);
		}
	}
}
