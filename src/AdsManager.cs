/*
 * Keeps one ad controller alive across scenes and shows ads from two networks. Start initializes
 * Appodeal for interstitials and, where supported, Unity Ads, which is forced into test mode in
 * the editor. A rewarded request stores the requesting panel and shows a Unity Ads video. The
 * result callback rewards that panel when the video finishes. When the video fails, it shows a
 * loaded Appodeal interstitial instead and still rewards the panel.
 */
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour, IRewardedVideoAdListener
{
	public const int RewardPoints = 500;
	private const int InterstitialAdType = 1;
	public static AdsManager Instance;
	public string AppKey;
	public string UnityId;
	public bool UnityTestMode;
	private RewardedAdPanelScript _lastRequester;

	private void Awake()
	{
		// The first instance becomes the singleton and survives scene loads, and any later
		// duplicate destroys itself.
		if (!Instance)
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else if (Instance != this)
		{
			Destroy(gameObject);
		}
	}

	private void Start()
	{
		Appodeal.initialize(AppKey, InterstitialAdType);

		if (Advertisement.isSupported)
		{
			if (Application.isEditor)
			{
				UnityTestMode = true;
			}
			Advertisement.Initialize(UnityId, UnityTestMode);
		}
	}

	public void ShowRewardedVideo(RewardedAdPanelScript requester)
	{
		// Stored so that the asynchronous result callback knows which panel to reward; a newer
		// request replaces it.
		_lastRequester = requester;

		AnalyticManager.Instance.RewardRequested();

		var options = new ShowOptions();
		options.resultCallback = HandleShowResult;
		Advertisement.Show("rewardedVideo", options);
	}

	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
			case ShowResult.Finished:
				_lastRequester.OnVideoFinished();
				AnalyticManager.Instance.RewardedVideoFinishedCallback();
				AnalyticManager.Instance.RewardShown();
				break;

			// A skipped video is counted as shown but gives no reward.
			case ShowResult.Skipped:
				AnalyticManager.Instance.RewardShown();
				break;

			case ShowResult.Failed:
				if (Appodeal.isLoaded(InterstitialAdType))
				{
					Appodeal.show(InterstitialAdType);
					_lastRequester.OnVideoFinished();
				}
				break;
		}
	}

	public void ShowInterstitial()
	{
		if (Appodeal.isLoaded(InterstitialAdType))
		{
			Appodeal.show(InterstitialAdType);
		}
	}

	public void onRewardedVideoLoaded()
	{
	}

	public void onRewardedVideoFailedToLoad()
	{
	}

	public void onRewardedVideoShown()
	{
	}

	public void onRewardedVideoFinished(int amount, string name)
	{
	}

	public void onRewardedVideoClosed()
	{
	}
}
