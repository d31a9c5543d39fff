// The menu's panels, shop, tuning, cases, track selection, tutorials, achievements, texts, FPS label and sounds, driven
// through the example host's commands.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Tests click Canvas/MainPanel without loading a scene first, so each one expects the menu to be
/// open at the start.
/// </summary>
public class MenuTests : GameTest
{
	private const string CarShop = "Canvas/ShopPanel/MidPanel/CarShop/";
	private const string Tuning = "Canvas/ShopPanel/MidPanel/Tuning/";

	/// <summary>
	/// Lists the names of the active direct children of Canvas, separated by spaces, so an expected
	/// single name such as "ShopPanel" also proves that no other top-level panel is left showing.
	/// </summary>
	private static string Panels()
	{
		Transform canvas = Find("Canvas").transform;
		return string.Join(" ", Enumerable.Range(0, canvas.childCount).Select(canvas.GetChild).Where(t => t.gameObject.activeSelf).Select(t => t.name));
	}

	/// <summary>
	/// Reads the sprite name of the Image at the path; the tests compare these names to tell states
	/// such as on and off icons apart.
	/// </summary>
	private static string SpriteAt(string path) { return Find(path).GetComponent<Image>().sprite.name; }

	private static bool Interactable(string path) { return Find(path).GetComponent<Selectable>().interactable; }

	/// <summary>
	/// Gives the profile item 0 of category 0, marks a car as equipped and sets the points, so
	/// screens that need a car open straight away.
	/// </summary>
	private static void OwnCar(int score)
	{
		PlayerProfiler.SetItem(0, 0);
		PlayerProfiler.IsCarEquiped = true;
		PlayerProfiler.Score = score;
	}

	[Fact]
	public void MenuSwitchesPanelsAndStepsBackPerState()
	{
		// Play without a login opens the login panel rather than the stats panel.
		Run("click Canvas/MainPanel/Play");
		Assert.Equal("LoginPanel", Panels());
		Run("key Escape", "click Canvas/MainPanel/Options");
		Assert.Equal("SettingsPanel", Panels());
		Run("click Canvas/SettingsPanel/Back", "click Canvas/MainPanel/Shop");
		Assert.Equal("ShopPanel", Panels());
		Run("key Escape", "click Canvas/MainPanel/Cases");
		Assert.Equal("CasesPanel", Panels());
		// Escape from Cases returns to StatsPanel, not to the main panel it was opened from.
		Run("key Escape");
		Assert.Equal("StatsPanel", Panels());
		// Without an owned car, StartGame sends the player to the shop instead of the track
		// selection.
		Run("click Canvas/StatsPanel/StartGame");
		Assert.Equal("ShopPanel", Panels());

		// With a car, a key and a case, StartGame reaches LevelsPanel and Open reaches
		// OpenCasePanel instead of the no-cases or no-keys notices.
		OwnCar(0);
		PlayerProfiler.KeysCount = PlayerProfiler.CaseCount = 1;
		// Typing the name logs in and opens stats, as the next test shows, so StartGame is clicked
		// on the stats panel.
		Run("key Escape", "click Canvas/MainPanel/Play", "type Canvas/LoginPanel/NameInput Ann", "click Canvas/StatsPanel/StartGame");
		Assert.Equal("LevelsPanel", Panels());
		Run("key Escape", "click Canvas/StatsPanel/Cases", "click Canvas/CasesPanel/Open");
		Assert.Equal("OpenCasePanel", Panels());
		// Escape from a case opening that has not started goes back to CasesPanel.
		Run("key Escape");
		Assert.Equal("CasesPanel", Panels());
		Run("click Canvas/CasesPanel/Back", "click Canvas/StatsPanel/Back");
		Assert.Equal("MainPanel", Panels());
		// Escape quits from the main panel; this check makes sure that none of the earlier Escapes
		// quit.
		Assert.False(Logged("[quit]"));
		Run("key Escape");
		Assert.True(Logged("[quit]"));
	}

	[Fact]
	public void LoginSavesTheNameAndOpensStats()
	{
		// Typing a name is enough to log in; no confirm button is clicked.
		Run("click Canvas/MainPanel/Play", "type Canvas/LoginPanel/NameInput Alice");
		Assert.Equal("StatsPanel", Panels());
		Assert.Equal("Alice", TextAt("Canvas/StatsPanel/Name"));
		Assert.True(PlayerProfiler.IsLogin);
		// Once logged in, Play skips the login panel.
		Run("click Canvas/StatsPanel/Back", "click Canvas/MainPanel/Play");
		Assert.Equal("StatsPanel", Panels());
	}

	[Fact]
	public void StatsShowTheProfileAndKeyAAddsAKeyAndACase()
	{
		PlayerProfiler.IsLogin = true;
		PlayerProfiler.Exp = 350;
		PlayerProfiler.Score = 1234;
		PlayerProfiler.RaceCount = 3;
		PlayerProfiler.RunDistance = 42;
		Run("click Canvas/MainPanel/Play");
		// Worked: 350 experience is expected to show level 3 with the bar at 50/300, that is 50
		// points into a level 300 points wide.
		Assert.Equal("3", TextAt("Canvas/StatsPanel/Level"));
		Assert.Equal(50f / 300f, Find("Canvas/StatsPanel/LevelProgress/Fill").GetComponent<Image>().fillAmount, 4);
		// With no name entered, the Name label reads "PLAYER", and the run distance gets a " KM"
		// suffix.
		Assert.Equal(new[] { "PLAYER", "1234", "3", "42 KM", "CASES (0)" },
			new[] { "Name", "Score", "Races", "Run", "Cases/Text" }.Select(n => TextAt("Canvas/StatsPanel/" + n)));
		// Key A adds one key and one case; the panel is reopened through Back and Play before its
		// text is checked.
		Run("key A", "click Canvas/StatsPanel/Back", "click Canvas/MainPanel/Play");
		Assert.Equal("CASES (1)", TextAt("Canvas/StatsPanel/Cases/Text"));
		Assert.Equal(1, PlayerProfiler.KeysCount);
	}

	[Fact]
	public void SettingsSetSavedVolumesOnTheSources()
	{
		AudioSource music = Find("SoundManager/Music").GetComponent<AudioSource>();
		AudioSource prize = Find("SoundManager/Sound Prize").GetComponent<AudioSource>();
		// A music slider at 0 also switches the music icon to its off sprite.
		Run("click Canvas/MainPanel/Options", "slide Canvas/SettingsPanel/SoundSlider 0.4", "slide Canvas/SettingsPanel/MusicSlider 0");
		Assert.Equal(0.4f, prize.volume);
		Assert.Equal(0f, music.volume);
		Assert.Equal("music_off", SpriteAt("Canvas/SettingsPanel/MusicButton"));
		// The buttons toggle: music goes from 0 to full volume and moves its slider to 1, while
		// sound goes from 0.4 to 0.
		Run("click Canvas/SettingsPanel/MusicButton", "click Canvas/SettingsPanel/SoundButton");
		Assert.Equal(1f, music.volume);
		Assert.Equal(0f, prize.volume);
		Assert.Equal(1f, Find("Canvas/SettingsPanel/MusicSlider").GetComponent<Slider>().value);
		// Reloading the menu builds the panel again, and the icons and the SoundVolume pref keep
		// the muted sound and the unmuted music.
		Run("scene Menu", "click Canvas/MainPanel/Options");
		Assert.Equal("sound_off", SpriteAt("Canvas/SettingsPanel/SoundButton"));
		Assert.Equal("music_on", SpriteAt("Canvas/SettingsPanel/MusicButton"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("SoundVolume", 1f));
	}

	[Fact]
	public void ControlsTogglesSetTheControlType()
	{
		Run("click Canvas/MainPanel/Options");
		// The steering wheel is the default control when nothing has been chosen.
		Assert.True(Find("Canvas/SettingsPanel/Controls/SteeringWheel").GetComponent<Toggle>().isOn);
		Run("click Canvas/SettingsPanel/Controls/Accelerometer");
		// Accelerometer is stored as 0 and Arrows as 2; choosing one toggle clears the steering
		// wheel.
		Assert.Equal(0, ControlsManager.ControlTypeValue);
		Assert.False(Find("Canvas/SettingsPanel/Controls/SteeringWheel").GetComponent<Toggle>().isOn);
		// The choice is still in place after a scene reload.
		Run("click Canvas/SettingsPanel/Controls/Arrows", "scene Menu", "click Canvas/MainPanel/Options");
		Assert.Equal(2, ControlsManager.ControlTypeValue);
		Assert.True(Find("Canvas/SettingsPanel/Controls/Arrows").GetComponent<Toggle>().isOn);
	}

	[Fact]
	public void CarShopBrowsesBuysAndEquipsCars()
	{
		// Tuning with no owned car opens the no-car notice and hides the middle panel.
		Run("click Canvas/MainPanel/Shop", "click " + CarShop + "Tuning");
		Assert.True(Active("Canvas/ShopPanel/NoCarPanel"));
		Assert.False(Active("Canvas/ShopPanel/MidPanel"));
		// Car1 costs 1000 and is locked with Play disabled; with 0 points its Buy opens the
		// not-enough-points notice.
		Run("click Canvas/ShopPanel/NoCarPanel/Tap", "click " + CarShop + "Next");
		Assert.True(Active("Canvas/ShopPanel/CarContainer/Car1(Clone)"));
		Assert.Equal("1000", TextAt(CarShop + "Cost"));
		Assert.True(Active(CarShop + "Lock"));
		Assert.False(Interactable(CarShop + "Play"));
		Run("click " + CarShop + "Buy");
		Assert.Equal("NOT ENOUGH POINTS", TextAt("Canvas/VideoAdPanel/Title"));
		Run("click Canvas/VideoAdPanel/Close", "click " + CarShop + "Prev");
		// A car whose cost reads "-" is not bought with points; its Buy opens the notice that
		// leads to cases.
		Assert.Equal("-", TextAt(CarShop + "Cost"));
		Run("click " + CarShop + "Buy");
		Assert.True(Active(CarShop + "CaseNoticePanel"));
		// The purchase leaves 0 points, plays the bought sound and disables Buy for the now owned
		// car.
		Run("click " + CarShop + "CaseNoticePanel/Close", "click " + CarShop + "Next", "click " + CarShop + "Buy");
		Assert.Equal("0", TextAt(CarShop + "Score"));
		Assert.True(PlayerProfiler.IsCarEquiped && PlayerProfiler.GetItem(0, 0));
		Assert.False(Interactable(CarShop + "Buy"));
		Assert.True(Logged("[sound] CarBought"));
		// Play with an owned car but no login goes to the login panel.
		Run("click " + CarShop + "Play");
		Assert.Equal("LoginPanel", Panels());
		// The Cases button on that notice logs the panel opening with Shop as its source.
		Run("key Escape", "click Canvas/MainPanel/Shop", "click " + CarShop + "Prev", "click " + CarShop + "Buy", "click " + CarShop + "CaseNoticePanel/Cases");
		Assert.True(Logged("[analytics] Cases panel opened Source type=Shop"));
	}

	[Fact]
	public void PaintingPreviewsBuysAndEquipsColours()
	{
		OwnCar(600);
		// Choosing a colour previews it on the second material of the car body before anything is
		// bought.
		Run("click Canvas/MainPanel/Tuning", "click " + Tuning + "Main/Painting", "click " + Tuning + "Painting/Color3");
		Material paint = Find("Canvas/ShopPanel/CarContainer/Car0(Clone)/Body").GetComponent<MeshRenderer>().materials[1];
		Assert.Equal(Palette.GetColorByIndex(3).MainColor, paint.color);
		Assert.Equal("500", TextAt(Tuning + "Painting/Cost"));
		// Worked: 600 points minus 500 for colour 3 leave 100, too few for colour 5, so that Buy
		// opens the video ad panel and colour 3 stays equipped.
		Run("click " + Tuning + "Painting/Buy", "click " + Tuning + "Painting/Color5", "click " + Tuning + "Painting/Buy");
		Assert.Equal(3, PlayerProfiler.GetEquipedItem(1));
		Assert.Equal(100, PlayerProfiler.Score);
		Assert.True(Active("Canvas/VideoAdPanel"));
		// Leaving the painting screen reads the car again, whose paint must be the equipped colour
		// 3, not the colour 5 preview.
		Run("click Canvas/VideoAdPanel/Close", "click " + Tuning + "Painting/Back");
		paint = Find("Canvas/ShopPanel/CarContainer/Car0(Clone)/Body").GetComponent<MeshRenderer>().materials[1];
		Assert.Equal(Palette.GetColorByIndex(3).MainColor, paint.color);
		Assert.True(Active(Tuning + "Main"));
	}

	[Fact]
	public void NitroBuysBoostLevelsAndKeepsTheHighestBought()
	{
		OwnCar(6000);
		Run("click Canvas/MainPanel/Tuning", "click " + Tuning + "Main/Nitro");
		Assert.Equal("1000", TextAt(Tuning + "Nitro/Cost"));
		// Buying level 3 and then level 1 leaves BoostIndex at 3, so a lower level does not
		// replace a higher one.
		Run("click " + Tuning + "Nitro/Nitro3", "click " + Tuning + "Nitro/Buy", "click " + Tuning + "Nitro/Nitro1", "click " + Tuning + "Nitro/Buy");
		Assert.Equal(3, PlayerProfiler.BoostIndex);
		Run("click " + Tuning + "Nitro/Nitro2");
		// Level 2 costs 3000 and the points are used up, so its Buy opens the notice; the level 1
		// button is not tinted white.
		Assert.Equal("3000", TextAt(Tuning + "Nitro/Cost"));
		Run("click " + Tuning + "Nitro/Buy");
		Assert.Equal(0, PlayerProfiler.Score);
		Assert.Equal("NOT ENOUGH POINTS", TextAt("Canvas/VideoAdPanel/Title"));
		Assert.NotEqual(Color.white, Find(Tuning + "Nitro/Nitro1").GetComponent<Image>().color);
	}

	[Fact]
	public void SpoilersPreviewOnTheCarAndMoveTheCamera()
	{
		OwnCar(1500);
		// A pending new spoiler id puts a New badge on the Spoilers entry of the main tuning
		// screen.
		PlayerProfiler.NewSpoilerId = 2;
		Transform camera = Find("Main Camera").transform;
		Vector3 start = camera.position;
		Run("click Canvas/MainPanel/Tuning");
		Assert.True(Active(Tuning + "Main/NewSpoiler"));
		// Entering spoilers moves the main camera to the SpoilerView point; Back later restores
		// its start position.
		Run("click " + Tuning + "Main/Spoilers");
		Assert.Equal(Find("SpoilerView").transform.position, camera.position);
		// Two Next clicks reach spoiler 2, which is previewed on the car and flagged New.
		Run("click " + Tuning + "Spoilers/Next", "click " + Tuning + "Spoilers/Next");
		Assert.True(Active(Tuning + "Spoilers/New"));
		Assert.True(Active("Canvas/ShopPanel/CarContainer/Car0(Clone)/Spoilers(Clone)/Spoiler2"));
		Assert.Equal("1000", TextAt(Tuning + "Spoilers/Cost"));
		// Worked: 1500 points buy spoiler 2 for 1000; the 500 left do not cover spoiler 3, so it
		// stays locked and the ad panel opens.
		Run("click " + Tuning + "Spoilers/Buy", "click " + Tuning + "Spoilers/Next", "click " + Tuning + "Spoilers/Buy");
		Assert.Equal(2, PlayerProfiler.GetEquipedSpoiler(0));
		Assert.True(Active(Tuning + "Spoilers/Lock"));
		Assert.True(Active("Canvas/VideoAdPanel"));
		Run("click Canvas/VideoAdPanel/Close", "click " + Tuning + "Spoilers/Back");
		Assert.Equal(start, camera.position);
		// After Back the car shows the equipped spoiler 2 and drops the spoiler 3 preview.
		Assert.True(Active("Canvas/ShopPanel/CarContainer/Car0(Clone)/Spoilers(Clone)/Spoiler2"));
		Assert.False(Active("Canvas/ShopPanel/CarContainer/Car0(Clone)/Spoilers(Clone)/Spoiler3"));
		// The id is set again before re-entering, so the New badge check does not depend on what
		// the earlier visit did to it.
		PlayerProfiler.NewSpoilerId = 2;
		Run("click " + Tuning + "Main/Spoilers");
		Assert.True(Active(Tuning + "Spoilers/New"));
		Run("click " + Tuning + "Spoilers/Back", "click " + Tuning + "Main/Back");
		Assert.Equal("MainPanel", Panels());
	}

	[Fact]
	public void CasesOpenWithAKeyAndPayThePrizeUnderTheCentre()
	{
		// With no cases, Open shows the no-cases panel.
		Run("click Canvas/MainPanel/Cases", "click Canvas/CasesPanel/Open");
		Assert.True(Active("Canvas/CasesPanel/NoCasesPanel"));
		PlayerProfiler.CaseCount = 1;
		// A case without a key gives the not-enough-keys notice; AddKey opens the same panel with
		// another title.
		Run("click Canvas/CasesPanel/NoCasesPanel/Ok", "click Canvas/CasesPanel/Open");
		Assert.Equal("NOT ENOUGHT KEYS", TextAt("Canvas/VideoAdPanel/Title"));
		Run("click Canvas/VideoAdPanel/Close", "click Canvas/CasesPanel/AddKey");
		Assert.Equal("ADDITIONAL KEYS", TextAt("Canvas/VideoAdPanel/Title"));
		Run("click Canvas/VideoAdPanel/Close");
		PlayerProfiler.KeysCount = 1;
		// Start takes both the key and the case, as the loop below checks, so a total of 2 here
		// means that leaving with Escape a second into the roll gives both back, and the music
		// plays again.
		Run("click Canvas/CasesPanel/Open", "click Canvas/OpenCasePanel/Start", "wait 1", "key Escape");
		Assert.Equal(2, PlayerProfiler.KeysCount + PlayerProfiler.CaseCount);
		Assert.True(SoundManager.Instance.MusicSource.isPlaying);

		RectTransform roller = (RectTransform)Find("Canvas/OpenCasePanel/Mask/Roller0").transform;
		var kinds = new HashSet<string>();
		// Each seed fixes Unity's random state so a roll is repeatable; seeds are tried until five
		// kinds of prize have been won or 200 seeds are used up.
		for (int seed = 0; kinds.Count < 5 && seed < 200; seed++)
		{
			Random.InitState(seed);
			// Each round gets one key and one case, and the score before the roll is kept so a
			// points prize can be checked against the difference.
			PlayerProfiler.KeysCount = PlayerProfiler.CaseCount = 1;
			int score = PlayerProfiler.Score;
			Run("click Canvas/CasesPanel/Open", "click Canvas/OpenCasePanel/Start");
			float x = roller.anchoredPosition.x;
			Assert.False(Interactable("Canvas/OpenCasePanel/Start"));
			Assert.Equal(0, PlayerProfiler.KeysCount + PlayerProfiler.CaseCount);
			Run("wait 1");
			Assert.NotEqual(x, roller.anchoredPosition.x);
			// While rolling, the cases panel is hidden; six seconds later the roll has stopped and
			// the win panel shows.
			Assert.False(Active("Canvas/CasesPanel"));
			Run("wait 6");
			// The prize is the one CaseItem whose x, added to its parent's x, lies within 50 of 0,
			// the centre of the mask.
			CaseItem centre = Find("Canvas/OpenCasePanel").GetComponentsInChildren<CaseItem>(true)
				.Single(i => Mathf.Abs(((RectTransform)i.transform.parent).anchoredPosition.x + ((RectTransform)i.transform).anchoredPosition.x) < 50f);
			string prize = centre.transform.Find("Image").GetComponent<Image>().sprite.name;
			Assert.Equal(prize, SpriteAt("Canvas/CasesPanel/WinPanel/Item"));
			// The last character of the prize sprite name is read as a digit id.
			int id = prize[prize.Length - 1] - '0';
			// Ids 0 to 2 pay 100, 500 or 1000 points, shown as the win text; 3 adds a key, 4 a
			// case, 5 car item 5 of category 0, and a higher id the pending new spoiler.
			if (id < 3)
			{
				int bonus = new[] { 100, 500, 1000 }[id];
				Assert.Equal(score + bonus, PlayerProfiler.Score);
				Assert.Equal(bonus.ToString(), TextAt("Canvas/CasesPanel/WinPanel/Text"));
			}
			else
				Assert.True(id == 3 ? PlayerProfiler.KeysCount == 1 : id == 4 ? PlayerProfiler.CaseCount == 1
					: id == 5 ? PlayerProfiler.GetItem(0, 5) : PlayerProfiler.IsSpoilerOwned(0, PlayerProfiler.NewSpoilerId));
			// All points prizes count as one kind and the others count by sprite name, so five
			// kinds need points plus four other prize sprites.
			kinds.Add(id < 3 ? "points" : prize);
			Assert.True(SoundManager.Instance.MusicSource.isPlaying);
			// Take closes the win panel before the next round.
			Run("click Canvas/CasesPanel/WinPanel/Take");
		}
		Assert.Equal(5, kinds.Count);
	}

	[Fact]
	public void TrackSelectionWrapsSavesAndLoadsTheTrack()
	{
		OwnCar(0);
		PlayerProfiler.IsLogin = true;
		Run("click Canvas/MainPanel/Play", "click Canvas/StatsPanel/StartGame");
		Assert.Equal("track0", SpriteAt("Canvas/LevelsPanel/Track"));
		// Worked: Prev from track0 wraps to track2, and Less from the default laps wraps to 5;
		// Next twice then reaches track1, and More twice goes from 5 past the top to 2.
		Run("click Canvas/LevelsPanel/PrevTrack", "click Canvas/LevelsPanel/LessLaps");
		Assert.Equal("track2", SpriteAt("Canvas/LevelsPanel/Track"));
		Assert.Equal("5", TextAt("Canvas/LevelsPanel/Laps"));
		Run("click Canvas/LevelsPanel/NextTrack", "click Canvas/LevelsPanel/NextTrack", "click Canvas/LevelsPanel/MoreLaps", "click Canvas/LevelsPanel/MoreLaps");
		Assert.Equal("track1", SpriteAt("Canvas/LevelsPanel/Track"));
		Assert.Equal("2", TextAt("Canvas/LevelsPanel/Laps"));
		// Track index 1 loads scene Track2, and the index and the laps are saved as LastTrack and
		// LapsCount.
		Run("click Canvas/LevelsPanel/Play");
		Assert.True(Logged("[scene] Track2"));
		Assert.Equal(1, PlayerProfiler.LastTrack);
		Assert.Equal(2, PlayerProfiler.LapsCount);
	}

	[Fact]
	public void TutorialsShowOncePerSceneAndAtTheEnd()
	{
		// The first visit to Shop opens the tutorial and hides the car shop until its pages are
		// done.
		Run("scene Shop");
		Assert.StartsWith("Every driver", TextAt("TutorialManager/TutorialPanel/Text"));
		Assert.False(Active(CarShop.TrimEnd('/')));
		Run("click TutorialManager/TutorialPanel/Next");
		Assert.StartsWith("Be cautious", TextAt("TutorialManager/TutorialPanel/Text"));
		// Closing the last page hides the panel, shows the car shop and leaves time running at
		// normal speed.
		Run("click TutorialManager/TutorialPanel/Next");
		Assert.False(Active("TutorialManager/TutorialPanel"));
		Assert.True(Active(CarShop.TrimEnd('/')));
		Assert.Equal(1f, Time.timeScale);
		// A second load of the same scene shows no tutorial.
		Run("scene Shop");
		Assert.False(Active("TutorialManager/TutorialPanel"));
		Run("call TutorialManager TutorialManagerScript.ShowEndText");
		Assert.StartsWith("I saw many masters", TextAt("TutorialManager/TutorialPanel/Text"));
		// After Skip, the end text is not shown again.
		Run("click TutorialManager/TutorialPanel/Skip", "call TutorialManager TutorialManagerScript.ShowEndText");
		Assert.False(Active("TutorialManager/TutorialPanel"));
		// Track3 opens with its own tutorial text.
		Run("scene Track3");
		Assert.StartsWith("You're on the top again", TextAt("TutorialManager/TutorialPanel/Text"));
	}

	[Fact]
	public void AchievementsShowABannerAndKeepReachedStates()
	{
		// Banner 2 is raised before the panel opens and banner 1 while it is open; the banner then
		// shows the title of achievement 1.
		Run("call AchievementsManager AchievementsManager.ShowAchievementBanner 2", "click Canvas/MainPanel/Achievements",
			"call AchievementsManager AchievementsManager.ShowAchievementBanner 1");
		Assert.Equal("First win", TextAt("AchievementsManager/AchieveBanner/Title"));
		Image[] images = Find("AchievementsManager/AchievePanel/Items").GetComponentsInChildren<Image>();
		// Reached achievements are drawn at full alpha and the others at half, so indices 1 and 2
		// count as reached.
		Assert.Equal(new[] { 0.5f, 1f, 1f, 0.5f, 0.5f }, images.Select(i => i.color.a));
		// After a menu reload the banner stays hidden and the reached states are kept.
		Run("click AchievementsManager/AchieveBanner/Hide", "click AchievementsManager/AchievePanel/Back", "scene Menu", "click Canvas/MainPanel/Achievements");
		Assert.False(Active("AchievementsManager/AchieveBanner"));
		images = Find("AchievementsManager/AchievePanel/Items").GetComponentsInChildren<Image>();
		Assert.Equal(new[] { "achieve0", "achieve1" }, images.Take(2).Select(i => i.sprite.name));
		Assert.Equal(new[] { 0.5f, 1f }, images.Take(2).Select(i => i.color.a));
	}

	[Fact]
	public void EnglishTextsAndLogoInTheMenu()
	{
		// Under the default language the English logo and labels show and VkButton is hidden.
		Assert.Equal("logo_en", SpriteAt("Canvas/MainPanel/Logo"));
		Assert.Equal("START", TextAt("Canvas/MainPanel/PlayLabel"));
		Assert.Equal("CAR TUNING", TextAt("Canvas/MainPanel/ShopLabel"));
		Assert.False(Active("Canvas/MainPanel/VkButton"));
	}

	[Fact]
	public void FpsLabelFollowsTheFrameTime()
	{
		Run("wait 2");
		// Worked: 20 ms per frame is 1000 / 20 = 50 fps; the label is read from the host's show
		// output.
		Assert.Contains("label 20.0 ms (50 fps)", Run("show"));
	}

	[Fact]
	public void SoundsPlayOnPointerDownAndEvents()
	{
		Assert.True(Logged("[sound] menu music on Music"));
		// Two pointer presses close together log only one click sound; a click a second later logs
		// another.
		Run("down Canvas/MainPanel/Options", "down Canvas/MainPanel/Shop");
		Assert.Single(Log, l => l.StartsWith("[sound] SimpleClick"));
		Run("wait 1", "click Canvas/MainPanel/MoreGames");
		Assert.Equal(2, Log.Count(l => l.StartsWith("[sound] SimpleClick")));
		Assert.True(Logged("[url] https://store.example/apps/developer?id=SampleStudio"));

		// A SoundManager built with no configured sources must accept play, pause, resume and
		// volume calls without throwing.
		SoundManager unheard = Build.Go("Unheard").AddComponent<SoundManager>();
		unheard.PlaySound(SoundManager.SoundName.Prize);
		unheard.PauseAllAudio();
		unheard.ResumePausedAudio();
		unheard.SetSoundVolume(1f);
		unheard.SetMusicVolume(1f);
	}
}

public class RussianMenuTests : GameTest
{
	/// <summary>
	/// Runs each test of this class under the Russian system language.
	/// </summary>
	public RussianMenuTests() : base(SystemLanguage.Russian, false) { }

	[Fact]
	public void RussianTextsLogoAndVkButton()
	{
		// Under Russian the logo, the labels and the login title are localised and VkButton is
		// shown.
		Assert.Equal("logo_ru", Find("Canvas/MainPanel/Logo").GetComponent<Image>().sprite.name);
		Assert.Equal("СТАРТ", TextAt("Canvas/MainPanel/PlayLabel"));
		Assert.Equal("ТЮНИНГ АВТОМОБИЛЯ", TextAt("Canvas/MainPanel/ShopLabel"));
		Assert.True(Active("Canvas/MainPanel/VkButton"));
		Run("click Canvas/MainPanel/Play");
		Assert.Equal("ВВЕДИТЕ ИМЯ", TextAt("Canvas/LoginPanel/Title"));
	}
}
