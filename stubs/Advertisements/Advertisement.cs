// Stand-in for Unity Ads (UnityEngine.Advertisements): every placement with a name always has a
// silent ad ready; showing one writes a line and the ad is watched to the end (ShowResult.Finished).
// A test may say that no ad is to be had (no fill). The banner remembers whether it shows.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		// Set by a test: no placement has an ad.
		public static bool NoFill;

		public static bool IsReady(string placementId)
		{
			return !NoFill && !string.IsNullOrEmpty(placementId);
		}

		public static void Show(string placementId, ShowOptions showOptions = null)
		{
			ShowResult result = IsReady(placementId) ? ShowResult.Finished : ShowResult.Failed;
			Debug.Log("Unity Ads: ad '" + placementId + "' " + (result == ShowResult.Finished ? "shown to the end" : "not ready"));
			if (showOptions != null && showOptions.resultCallback != null)
				showOptions.resultCallback(result);
		}

		public static class Banner
		{
			public static bool isShowing { get; private set; }

			public static void Show(string placementId)
			{
				if (isShowing || !IsReady(placementId))
					return;
				isShowing = true;
				Debug.Log("Unity Ads: banner '" + placementId + "' shown");
			}

			public static void Hide()
			{
				if (!isShowing)
					return;
				isShowing = false;
				Debug.Log("Unity Ads: banner hidden");
			}
		}
	}
}
