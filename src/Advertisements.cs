using UnityEngine.Advertisements;

/// <summary>
/// The Unity Ads banner: shown when visible is asked for and ads are not removed, else hidden.
/// </summary>
public class Advertisements {

	public static void visibilityChangeAd (bool visible) {
		if (visible && Game.adsRemoved == 0) {
			Advertisement.Banner.Show ("banner");
		} else {
			Advertisement.Banner.Hide ();
		}
	}
}
