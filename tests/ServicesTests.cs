// Rewarded videos, interstitials, the promo banner and analytics, with the promo server as the proxy.
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Drives the menu end to end through Host script commands and checks the UI, the profile and log
/// lines tagged [ad], [analytics] and [url]. Each test instance starts its own PromoServer for the
/// promo banner and disposes it afterwards. The ads command sets how the next video ends, so
/// watched, skipped and failed videos can all be covered. Two static helpers are shared with the
/// offline and failed-banner classes below, which run the same Play path under their own setup.
/// </summary>
public class ServicesTests : GameTest, IDisposable
{
	private readonly PromoServer _promo = PromoServer.Start();

	public void Dispose() { _promo.Dispose(); }

	internal static void OpenTrackSelection()
	{
		// A car must be equipped before the login and stats panels lead on to the track selection.
		PlayerProfiler.IsCarEquiped = true;
		Host.Run("click Canvas/MainPanel/Play");
		Host.Run("type Canvas/LoginPanel/NameInput Alex");
		Host.Run("click Canvas/StatsPanel/StartGame");
	}

	// With no banner loaded, Play on the track selection goes on to the race with no promo panel.
	internal static void PlayGoesStraightToTheRace()
	{
		OpenTrackSelection();
		Host.Run("click Canvas/LevelsPanel/Play");
		Assert.False(Host.Find("PromoManager/PromoPanel").activeInHierarchy);
		Assert.Equal("Track1", Engine.ActiveScene);
	}

	[Fact]
	public void WatchingTheVideoAddsPointsAndRefreshesTheShop()
	{
		Run("click Canvas/MainPanel/Shop", "click Canvas/ShopPanel/MidPanel/CarShop/AddPoints");
		Assert.Equal("ADDITIONAL POINTS", TextAt("Canvas/VideoAdPanel/Title"));
		Run("click Canvas/VideoAdPanel/Watch");
		// Starting from 500 points, as the offline test confirms, a watched video adds 500.
		Assert.Equal(1000, PlayerProfiler.Score);
		Assert.Equal("1000", TextAt("Canvas/ShopPanel/MidPanel/CarShop/Score"));
		Assert.False(Active("Canvas/VideoAdPanel"));
	}

	[Fact]
	public void SkippedVideoGivesNothing()
	{
		// One case but no keys makes Open show the video panel asking for a key.
		PlayerProfiler.CaseCount = 1;
		Run("click Canvas/MainPanel/Cases", "click Canvas/CasesPanel/Open");
		Assert.Equal("NOT ENOUGHT KEYS", TextAt("Canvas/VideoAdPanel/Title"));
		Run("ads Skipped", "click Canvas/VideoAdPanel/Watch");
		Assert.Equal(0, PlayerProfiler.KeysCount);
		// A skipped video grants nothing and leaves the panel open for another try.
		Assert.True(Active("Canvas/VideoAdPanel"));
	}

	[Fact]
	public void FailedVideoFallsBackToAnInterstitialAndStillGivesTheKey()
	{
		Run("click Canvas/MainPanel/Cases", "click Canvas/CasesPanel/AddKey", "ads Failed", "click Canvas/VideoAdPanel/Watch");
		Assert.True(Logged("[ad] interstitial shown"));
		Assert.Equal(1, PlayerProfiler.KeysCount);
		Assert.Equal("1", TextAt("Canvas/CasesPanel/Keys"));
	}

	[Fact]
	public void InterstitialsOnTrackSelectionAndMainMenuSettings()
	{
		OpenTrackSelection();
		Assert.True(Active("Canvas/LevelsPanel"));
		Assert.True(Logged("[ad] interstitial shown"));
		// Clearing the log makes the next assertion prove that Settings itself logged an
		// interstitial, apart from the track selection.
		Log.Clear();
		Run("scene MainMenu", "wait 0.1", "click Canvas/MainPanel/Settings");
		Assert.True(Active("Canvas/SettingsPanel"));
		Assert.True(Logged("[ad] interstitial shown"));
	}

	[Fact]
	public void PromoBannerShowsBeforeTheFirstRaceAndCloseGoesOn()
	{
		Image banner = Find("PromoManager/PromoPanel/Banner").GetComponent<Image>();
		OpenTrackSelection();
		Run("click Canvas/LevelsPanel/Play");
		Assert.True(Active("PromoManager/PromoPanel"));
		// The banner sprite is the 600-pixel image served by the PromoServer, which shows the
		// download reached the panel.
		Assert.Equal(600f, banner.sprite.rect.width);
		Run("click PromoManager/PromoPanel/Close");
		Assert.True(Logged("[analytics] PromoClose"));
		Assert.Equal("Track1", Engine.ActiveScene);
	}

	[Fact]
	public void PromoClickOpensTheStorePageAndIsNotShownAgain()
	{
		OpenTrackSelection();
		Run("click Canvas/LevelsPanel/Play", "click PromoManager/PromoPanel/Banner");
		Assert.True(Logged("[url] https://play.google.com/store/apps/details?id=com.example.promo.game"));
		Assert.True(PromoManager.PromoShown);
		// The second pass skips the name step, and the promo stays hidden because PromoShown is
		// already set.
		Run("scene Menu", "click Canvas/MainPanel/Play", "click Canvas/StatsPanel/StartGame", "click Canvas/LevelsPanel/Play");
		Assert.False(Active("PromoManager/PromoPanel"));
		Assert.Equal("Track1", Engine.ActiveScene);
	}

	[Fact]
	public void MenuVisitEventsAndTheSessionTimeArriveWithTheirValues()
	{
		// With PromoShown set the banner cannot interrupt Play, and backdating _lastEnter by two
		// minutes puts the session time reported on app pause in the 1m-5m bucket.
		PromoManager.PromoShown = true;
		Build.Set(AnalyticManager.Instance, "_lastEnter", DateTime.Now.AddMinutes(-2));
		Run("click Canvas/MainPanel/Shop", "click Canvas/ShopPanel/MidPanel/CarShop/Buy", "click Canvas/ShopPanel/MidPanel/CarShop/AddPoints",
			"click Canvas/VideoAdPanel/Close", "click Canvas/ShopPanel/MidPanel/CarShop/Back", "click Canvas/MainPanel/Cases",
			"call Canvas/OpenCasePanel OpenCaseScript.TakeItemBonus 3", "click Canvas/StatsPanel/StartGame",
			"click Canvas/LevelsPanel/MoreLaps", "click Canvas/LevelsPanel/Play", "app pause");
		Assert.True(Logged("[analytics] Main scene loaded"));
		Assert.True(Logged("[analytics] ScoreSpent Count=500"));
		Assert.True(Logged("[analytics] Reward panel shown Type Type=AddPoints"));
		Assert.True(Logged("[analytics] Cases panel opened Source type=Menu"));
		Assert.True(Logged("[analytics] Case opened Reward type=Key"));
		Assert.True(Logged("[analytics] Laps count Count=2"));
		Assert.True(Logged("[analytics] Session time Time=1m-5m"));
	}

	[Fact]
	public void AfterARaceTheInterstitialShowsWithoutTheVideoAndAGoodRaceShowsThePromoOnce()
	{
		string[] toResult = { "click Canvas/EndPanel/NewCasePanel/Take", "click Canvas/EndPanel/LevelPanel/Next", "wait 3" };
		// GameMenu.OnEnd is called with 150 and 1, and the 3.1-second wait lets the video panel
		// appear before it is closed.
		Run("scene Track1", "call GameMenu GameMenu.OnEnd 150 1", "wait 3.1", "click Canvas/VideoAdPanel/Close");
		Assert.True(Logged("[ad] interstitial shown"));
		Run(toResult);
		Assert.False(Active("PromoManager/PromoPanel"));
		Run("click Canvas/EndPanel/ResultPanel/Restart", "call GameMenu GameMenu.OnEnd 150 1", "wait 3.1");
		Log.Clear();
		Run("click Canvas/VideoAdPanel/Watch");
		Run(toResult);
		// On the restarted race, watching the video means no interstitial follows, and the promo
		// panel then appears.
		Assert.False(Logged("[ad] interstitial shown"));
		Assert.True(Active("PromoManager/PromoPanel"));
		Assert.True(PromoManager.PromoShown);
	}
}

public class OfflineServicesTests : GameTest
{
	/// <summary>
	/// The base setup runs in English with its second flag set, under which Watch shows the
	/// no-internet notice.
	/// </summary>
	public OfflineServicesTests() : base(SystemLanguage.English, true) { }

	[Fact]
	public void WatchOfflineShowsTheNoInternetNoticeForTwoSeconds()
	{
		Run("click Canvas/MainPanel/Shop", "click Canvas/ShopPanel/MidPanel/CarShop/AddPoints", "click Canvas/VideoAdPanel/Watch");
		Assert.True(Active("Canvas/VideoAdPanel/NoInternet"));
		Run("wait 1.9");
		Assert.True(Active("Canvas/VideoAdPanel/NoInternet"));
		// The notice is still up at 1.9 seconds and gone by 2.1, and the score stays at 500.
		Run("wait 0.2");
		Assert.False(Active("Canvas/VideoAdPanel/NoInternet"));
		Assert.Equal(500, PlayerProfiler.Score);
	}

	[Fact]
	public void WithoutTheBannerPlayGoesStraightToTheRace()
	{
		ServicesTests.PlayGoesStraightToTheRace();
	}
}

/// <summary>
/// No PromoServer is started in this class, and the test expects the failed banner download to
/// leave Play going straight to the race.
/// </summary>
public class FailedBannerServicesTests : GameTest
{
	[Fact]
	public void AFailedBannerDownloadIsNotShownAndPlayGoesStraightToTheRace()
	{
		ServicesTests.PlayGoesStraightToTheRace();
	}
}
