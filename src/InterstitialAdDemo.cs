using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Hands the interstitial on to Unity Ads' interstitial placement.
/// </summary>
public class InterstitialAdDemo {

	const string placement = "video";

	public static bool AdCachedStatus () {
		return Advertisement.IsReady (placement);
	}

	public static void showAdClicked () {
		Advertisement.Show (placement, new ShowOptions ());
	}

	// Unity Ads loads its placements by itself, so there is nothing to start here.
	public static void cacheAd () {
		Debug.Log ("InterstitialAdDemo: Unity Ads loads the \"" + placement + "\" placement itself");
	}
}
