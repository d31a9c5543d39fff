// The legacy "MainMenu" scene, its promo list banner and the VK offer.
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// xUnit builds a new instance for each test, so each test gets its own PromoServer, which Dispose
/// stops.
/// </summary>
public class MainMenuTests : GameTest, IDisposable
{
	/// <summary>
	/// Path prefix of the level buttons in the track selection grid; each test appends a level name
	/// and a child such as Lock or Buy.
	/// </summary>
	private const string Grid = "Canvas/TrackSelectionPanel/LevelsPanel/Grid/";
	private readonly PromoServer _promo = PromoServer.Start();

	public void Dispose() { _promo.Dispose(); }

	[Fact]
	public void LevelsGridLoadsOnlyUnlockedLevels()
	{
		// With a car equipped, Play opens the track selection instead of the Shop scene that the
		// test without a car reaches.
		PlayerProfiler.IsCarEquiped = true;
		Run("scene MainMenu", "wait 0.1");
		Assert.False(Active("Canvas/MainPanel/VkButton"));
		Run("click Canvas/MainPanel/Play", "wait 0.1");
		Assert.False(Active(Grid + "level1/Lock"));
		Assert.True(Active(Grid + "level2/Lock"));
		Assert.True(Active(Grid + "level3/Buy"));
		// A locked level must not load: the active scene stays MainMenu until the unlocked level1
		// is clicked.
		Run("click " + Grid + "level2");
		Assert.Equal("MainMenu", Engine.ActiveScene);
		Run("click " + Grid + "level1");
		Assert.Equal("Level1", Engine.ActiveScene);
	}

	[Fact]
	public void UnlockedLevelLoadsItsTrack()
	{
		// Level 2 is unlocked in the profile before the scene loads, so its lock must be hidden
		// and its button must load Level2.
		LevelsInfo.SetStatus(2, true);
		Run("scene MainMenu", "wait 0.1", "click Canvas/MainPanel/Levels", "wait 0.1");
		Assert.False(Active(Grid + "level2/Lock"));
		Run("click " + Grid + "level2");
		Assert.Equal("Level2", Engine.ActiveScene);
	}

	[Fact]
	public void WithoutACarPlayOpensTheShopSceneAndEscapeStepsBackToTheMainPanel()
	{
		Run("scene MainMenu", "wait 0.1", "click Canvas/MainPanel/Play");
		Assert.Equal("Shop", Engine.ActiveScene);
		// Escape in the Shop scene must leave Canvas/MainPanel active again.
		Run("key Escape");
		Assert.True(Active("Canvas/MainPanel"));
	}

	[Fact]
	public void BackAndEscapeReturnPerState()
	{
		// Escape closes Settings, and Back closes the track selection. A further Escape on the
		// main panel must quit, which shows up as "[quit]" in the kept log.
		Run("scene MainMenu", "wait 0.1", "click Canvas/MainPanel/Settings", "key Escape");
		Assert.True(Active("Canvas/MainPanel"));
		Assert.False(Active("Canvas/SettingsPanel"));
		Run("click Canvas/MainPanel/Levels", "click Canvas/TrackSelectionPanel/LevelsPanel/Back");
		Assert.False(Active("Canvas/TrackSelectionPanel"));
		Run("key Escape");
		Assert.True(Logged("[quit]"));
	}

	[Fact]
	public void LevelZeroLoadsTheMenu()
	{
		// LoadLevel with 0 goes to the Menu scene, not back to MainMenu.
		Run("scene MainMenu", "wait 0.1", "call MainMenu MainMenu.LoadLevel 0");
		Assert.Equal("Menu", Engine.ActiveScene);
	}

	[Fact]
	public void ClosingTheControlsPanelReturnsToTheLevels()
	{
		// Choosing Arrows must set control type 2 and mark the controls as set, and Close must
		// return to the levels panel.
		Run("scene MainMenu", "wait 0.1", "click Canvas/MainPanel/Levels", "click Canvas/TrackSelectionPanel/LevelsPanel/Controls",
			"click Canvas/TrackSelectionPanel/ControlsPanel/Controls/Arrows", "click Canvas/TrackSelectionPanel/ControlsPanel/Close");
		Assert.True(Active("Canvas/TrackSelectionPanel/LevelsPanel"));
		Assert.False(Active("Canvas/TrackSelectionPanel/ControlsPanel"));
		Assert.Equal(2, ControlsManager.ControlTypeValue);
		Assert.True(ControlsManager.IsControlsSet);
	}

	[Fact]
	public void PromoListBannerShowsAndItsClickOpensTheListedStore()
	{
		Run("scene MainMenu");
		Run("wait 0.1");
		Sprite banner = Find("PromoList/PromoPanel/Banner").GetComponent<Image>().sprite;
		// The WWW stub names a loaded texture after its URL, and Sprite.Create copies that name,
		// so the banner's name shows it came from the promo server.
		Assert.Equal(PromoServer.ImageUrl, banner.name);
		Assert.Equal(300f, banner.rect.height);
		Run("click PromoList/PromoPanel/Banner");
		Assert.True(Logged("[url] https://store.example/app"));
		Assert.False(Active("PromoList/PromoPanel"));
	}

	[Fact]
	public void ListWithANonWebStoreUrlShowsNothing()
	{
		// A store link that is not a web address must keep the promo panel hidden.
		_promo.StoreUrl = "market://details?id=example";
		Run("scene MainMenu");
		Run("wait 0.1");
		Assert.False(Active("PromoList/PromoPanel"));
	}

	[Fact]
	public void ListWhoseBannerIsMissingShowsNothing()
	{
		// When the banner image cannot be fetched, the list must not show the panel at all.
		_promo.BannerMissing = true;
		Run("scene MainMenu");
		Run("wait 0.1");
		Assert.False(Active("PromoList/PromoPanel"));
	}
}

/// <summary>
/// The English tests find the VK button hidden; this class runs in Russian, where the button can be
/// clicked. It starts no PromoServer, so its downloads fail at once on the closed loopback port.
/// </summary>
public class RussianMainMenuTests : GameTest
{
	public RussianMainMenuTests() : base(SystemLanguage.Russian, false) { }

	[Fact]
	public void VkOfferAddsPointsThenTheButtonOpensTheCommunity()
	{
		// Accepting the VK offer must open the group link, add 1500 points and mark the profile
		// subscribed. After the scene is reloaded, the same button must open the community page
		// directly instead of the panel.
		Run("click Canvas/MainPanel/VkButton");
		Assert.True(Active("Canvas/VkPanel"));
		Run("click Canvas/VkPanel/Accept");
		Assert.True(Logged("[url] http://social.example/group"));
		Assert.Equal(1500, PlayerProfiler.Score);
		Assert.True(PlayerProfiler.IsVkSubscribed);
		Assert.True(Active("Canvas/MainPanel"));
		Run("scene MainMenu", "wait 0.1", "click Canvas/MainPanel/VkButton");
		Assert.True(Logged("[url] http://vk.example/club000000"));
		Assert.False(Active("Canvas/VkPanel"));
	}

	[Fact]
	public void TrackSelectionShowsTheVkPanelOnlyOnce()
	{
		// The VK panel appears on the first visit to track selection only; on the second visit the
		// levels panel is shown at once.
		Run("scene MainMenu", "wait 0.1", "click Canvas/MainPanel/Levels");
		Assert.True(Active("Canvas/TrackSelectionPanel/VkPanel"));
		Run("click Canvas/TrackSelectionPanel/VkPanel/Close");
		Assert.True(Active("Canvas/TrackSelectionPanel/LevelsPanel"));
		Run("scene MainMenu", "wait 0.1", "click Canvas/MainPanel/Levels");
		Assert.False(Active("Canvas/TrackSelectionPanel/VkPanel"));
		Assert.True(Active("Canvas/TrackSelectionPanel/LevelsPanel"));
	}
}
