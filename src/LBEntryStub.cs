/*
 * Fills one leaderboard row with rank, name and score, and shows an up or down arrow with the rank
 * change.
 */
using UnityEngine;
using UnityEngine.UI;

public class LBEntryStub : MonoBehaviour
{
	public Text playerRank;
	public Text playerName;
	public Text playerScore;
	public Text upArrowRank;
	public Text downArrowRank;
	
	// Use this for initialization
	void Start ()
	{
	}
	public void UpdateValue(int pRank, string pName, float pScore)
	{
		playerRank.text = pRank.ToString ();
		playerName.text = pName;
		playerScore.text = pScore.ToString ();
	}
	
	public void UpdateString(string pRank, string pName, string pScore)
	{
		playerRank.text = pRank;
		playerName.text = pName;
		playerScore.text = pScore;
	}

	/// <summary>
	/// A positive change shows the up arrow with the value, and a negative one shows the down arrow
	/// with the value made positive, e.g. -3 shows 3; zero shows neither. Arrows are only turned on
	/// here, so ResetUpdateRanks must run first to hide an old arrow.
	/// </summary>
	public void UpdateRanks(int rank)
	{
		string up =string.Empty + rank;
		string down = string.Empty + rank*-1;
		bool upRank = rank > 0;
		bool downRank = rank <0; 
		if (upRank) {
			upArrowRank.text = up;
			upArrowRank.transform.parent.gameObject.SetActive( upRank);
		}
		
		if (downRank) {
			downArrowRank.text = down;
			downArrowRank.transform.parent.gameObject.SetActive(downRank);
		}
	}
	public void ResetUpdateRanks()
	{
		upArrowRank.transform.parent.gameObject.SetActive( false);
		downArrowRank.transform.parent.gameObject.SetActive( false);
	}
}
