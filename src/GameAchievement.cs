/*
 * Holds one achievement's display name, description, Android and iOS ids and the money it pays
 * out, all set once by the constructor in parameter order.
 */
using System;

/// <summary>
/// One entry of GameVariables.achievements.
/// </summary>
[Serializable]
public class GameAchievement {

	public string name;
	public string description;
	public string id_Android;
	public string id_iOS;
	public int moneyToClaim;

	public GameAchievement (string mName, string mDescription, string mIdAndroid, string mIdIOS, int mMoneyToClaim) {
		name = mName;
		description = mDescription;
		id_Android = mIdAndroid;
		id_iOS = mIdIOS;
		moneyToClaim = mMoneyToClaim;
	}
}
