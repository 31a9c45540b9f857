// Stand-in for the Chartboost SDK (ChartboostSDK): no network; caching an ad marks it cached for its
// location at once, showing one writes a line and uses it up, and a shown rewarded video raises
// didCompleteRewardedVideo, unless a test says that the viewer closes it before its end.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation HomeScreen = new CBLocation("Home Screen");

		readonly string name;

		CBLocation(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public static class Chartboost
	{
		public static event Action<CBLocation, int> didCompleteRewardedVideo;

		// Set by a test: the viewer closes each rewarded video before its end.
		public static bool ClosedBeforeEnd;

		static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation>();
		static readonly HashSet<CBLocation> rewardedVideos = new HashSet<CBLocation>();

		public static void cacheInterstitial(CBLocation location)
		{
			interstitials.Add(location);
		}

		public static bool hasInterstitial(CBLocation location)
		{
			return interstitials.Contains(location);
		}

		public static void showInterstitial(CBLocation location)
		{
			if (!interstitials.Remove(location))
				return;
			UnityEngine.Debug.Log("Chartboost: interstitial shown at " + location);
		}

		public static void cacheRewardedVideo(CBLocation location)
		{
			rewardedVideos.Add(location);
		}

		public static bool hasRewardedVideo(CBLocation location)
		{
			return rewardedVideos.Contains(location);
		}

		public static void showRewardedVideo(CBLocation location)
		{
			if (!rewardedVideos.Remove(location))
				return;
			UnityEngine.Debug.Log("Chartboost: rewarded video shown at " + location + (ClosedBeforeEnd ? ", closed before its end" : ""));
			if (ClosedBeforeEnd)
				return;
			// The reward amount is set on Chartboost's dashboard; none is set here, so it is 0.
			if (didCompleteRewardedVideo != null)
				didCompleteRewardedVideo(location, 0);
		}
	}
}
