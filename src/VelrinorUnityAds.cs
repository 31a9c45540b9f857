using UnityEngine.Advertisements;

/// <summary>
/// Hands the rewarded videos on to Unity Ads.
/// </summary>
public class VelrinorUnityAds {

	// The rewarded placement.
	public static string ZoneRewardString = "rewardedVideo";

	public static bool isReady (string zone) {
		return Advertisement.IsReady (zone);
	}

	public static void ShowAds (string zone, ShowOptions options) {
		Advertisement.Show (zone, options);
	}
}
