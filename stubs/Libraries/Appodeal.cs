// Stand-in for the Appodeal ads SDK: interstitials load once initialized while the network is reachable, and showing one
// is logged.
using UnityEngine;

namespace AppodealAds.Unity.Api
{
	public static class Appodeal
	{
		private static int _adTypes;

		public static void initialize(string appKey, int adTypes)
		{
			_adTypes |= adTypes;
		}

		public static bool isLoaded(int adTypes) { return (_adTypes & adTypes) != 0 && Application.internetReachability != NetworkReachability.NotReachable; }

		public static void show(int adTypes) { Engine.Log("[ad] interstitial shown"); }
	}
}

namespace AppodealAds.Unity.Common
{
	public interface IRewardedVideoAdListener
	{
		void onRewardedVideoLoaded();
		void onRewardedVideoFailedToLoad();
		void onRewardedVideoShown();
		void onRewardedVideoFinished(int amount, string name);
		void onRewardedVideoClosed();
	}
}
