// The race in scenes "Track1".."Track3" and the UFO waypoint tool, driven through the host from the menu or a track scene.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests either load a track scene directly through Race, with the default profile, or come from
/// the menu through PlayFromMenu.
/// </summary>
public class RaceTests : GameTest
{
	private const string Hud = "Canvas/GamePanel/";
	private const string Left = "Canvas/GamePanel/Controls/Arrows/Left";
	private const string Right = "Canvas/GamePanel/Controls/Arrows/Right";

	// Buys the first car, logs in and starts the race chosen on the track selection panel, as a player would.
	private void PlayFromMenu(params string[] selection)
	{
		Run("click Canvas/MainPanel/Shop", "click Canvas/ShopPanel/MidPanel/CarShop/Buy", "click Canvas/ShopPanel/MidPanel/CarShop/Play",
			"type Canvas/LoginPanel/NameInput Racer", "click Canvas/StatsPanel/StartGame");
		Run(selection);
		Run("click Canvas/LevelsPanel/Play");
		// The promo panel may open when the track loads; it is closed only when shown.
		if (Active("PromoManager/PromoPanel"))
			Run("click PromoManager/PromoPanel/Close");
		SkipTutorial();
	}

	/// <summary>
	/// Loads a track scene directly, with no car bought, and skips its tutorial.
	/// </summary>
	private void Race(string scene)
	{
		Run("scene " + scene);
		SkipTutorial();
	}

	/// <summary>
	/// A tutorial may not show, as on a repeated visit, so Skip is clicked only when the panel is
	/// active.
	/// </summary>
	private void SkipTutorial()
	{
		if (Active("TutorialManager/TutorialPanel"))
			Run("click TutorialManager/TutorialPanel/Skip");
	}

	// Waits a second at a time, for at most two minutes of race time, until the condition holds.
	private void WaitUntil(System.Func<bool> condition)
	{
		for (int i = 0; i < 120 && !condition(); i++)
			Run("wait 1");
		// Asserting again makes a timeout fail the test instead of letting it go on.
		Assert.True(condition());
	}

	// Holds the arrow toward the car's next waypoint, never braking, until the race is finished.
	private void SteerToTheFinish()
	{
		string held = null;
		// 6000 steps of 0.02 seconds cap the drive at 120 seconds of race time.
		for (int i = 0; i < 6000 && !Logged("[analytics] Finish"); i++)
		{
			Vector3 to = Car().GetComponent<PlayerCar>().CurrentTarget.transform.position - Car().position;
			// Atan2(x, z) gives the target's heading, 0 along +z; subtracting the yaw and wrapping
			// through +540, mod 360 and −180 puts the difference in −180 to 180. Worked: heading
			// 10 and yaw 350 give (10 − 350 + 540) % 360 − 180 = 20, so Right is held.
			float angle = (Mathf.Atan2(to.x, to.z) * Mathf.Rad2Deg - Yaw() + 540f) % 360f - 180f;
			// Within 3 degrees of the target no arrow is held.
			string arrow = angle > 3f ? Right : angle < -3f ? Left : null;
			// Arrows change only when the chosen side changes, so a held arrow stays down between
			// steps.
			if (arrow != held)
			{
				if (held != null)
					Run("up " + held);
				if (arrow != null)
					Run("down " + arrow);
				held = arrow;
			}
			Run("wait 0.02");
		}
	}

	private static Transform Car(int index = 0) { return Find("PlayerCar" + index + "(Clone)").transform; }

	/// <summary>
	/// Takes the number before the first space of the speed label, such as 110 from "110 km/h".
	/// </summary>
	private static int Speed() { return int.Parse(TextAt(Hud + "Speed").Split(' ')[0]); }

	private static float Yaw() { return Car().eulerAngles.y; }

	[Fact]
	public void RaceSetUpPlacesTheEquippedCarAndFourAiCarsOnTheStartSlots()
	{
		// With the second car bought and equipped, the track spawns PlayerCar1 at Start0 and the
		// four bots at Start1 to Start4 in order.
		Run("click Canvas/MainPanel/Shop", "key A", "click Canvas/ShopPanel/MidPanel/CarShop/Next", "click Canvas/ShopPanel/MidPanel/CarShop/Buy");
		Race("Track2");

		Assert.True(Vector3.Distance(Find("Track/Start0").transform.position, Car(1).position) < 0.5f);
		BotBehaviour[] bots = Engine.FindAll<BotBehaviour>();
		Assert.Equal(4, bots.Length);
		for (int i = 0; i < bots.Length; i++)
			Assert.True(Vector3.Distance(Find("Track/Start" + (i + 1)).transform.position, bots[i].transform.position) < 0.5f);
		// The bots start ranked 2 to 5 behind the player.
		Assert.Equal(new[] { 2, 3, 4, 5 }, bots.Select(b => b.RacePosition));
		Run("wait 4");
		Assert.Equal("110 km/h", TextAt(Hud + "Speed"));
	}

	[Fact]
	public void DrivingAcceleratesByItselfSteersWithTheArrowsAndStopsOnTheHandbrake()
	{
		Race("Track1");
		// The car speeds up with no input; after 2.2 seconds it is expected between 70 and 100
		// km/h.
		Run("wait 2.2");
		Assert.InRange(Speed(), 70, 100);

		// A 0.1 second tap on Right turns the car 8 to 16 degrees.
		Run("down " + Right, "wait 0.1", "up " + Right);
		Assert.InRange(Yaw(), 8f, 16f);
		Run("down " + Hud + "Controls/Handbrake", "wait 1.2");
		Assert.Equal(0, Speed());
		// Releasing the handbrake lets the car speed up again by itself.
		Run("up " + Hud + "Controls/Handbrake", "wait 0.5");
		Assert.InRange(Speed(), 10, 30);
		Assert.Same(Find(Hud + "Pedals/Gas"), Find(Hud + "Pedals/MobileButtons").GetComponent<RCCMobileButtons>().gasButton);
	}

	[Fact]
	public void ControlsFollowTheProfileTiltSteersAndABoughtBoostShowsItsButton()
	{
		// Accelerometer controls are chosen and a nitro level bought before the race.
		Run("click Canvas/MainPanel/Options", "click Canvas/SettingsPanel/Controls/Accelerometer", "click Canvas/SettingsPanel/Back",
			"click Canvas/MainPanel/Shop", "key A", "click Canvas/ShopPanel/MidPanel/CarShop/Buy", "click Canvas/ShopPanel/MidPanel/CarShop/Tuning",
			"click Canvas/ShopPanel/MidPanel/Tuning/Main/Nitro", "click Canvas/ShopPanel/MidPanel/Tuning/Nitro/Buy");
		Race("Track1");

		Assert.False(Active(Hud + "Controls/Arrows"));
		Assert.True(Active(Hud + "Controls/Boost"));
		// A tilt of −0.5 held for a quarter second turns the car left, to a yaw of 340 to 350.
		Run("wait 0.5", "tilt -0.5", "wait 0.25", "tilt 0");
		Assert.InRange(Yaw(), 340f, 350f);
	}

	[Fact]
	public void AiCarsCatchUpFollowTheWaypointsAndStopAfterTheirFinish()
	{
		Race("Track1");
		Run("wait 3");
		Assert.Equal("1/5", TextAt(Hud + "Position"));
		// Speed in km/h is the rigidbody speed times 3.6; at least one bot is above 115.
		Assert.Contains(Engine.FindAll<BotBehaviour>(), bot => bot.GetComponent<Rigidbody>().velocity.magnitude * 3.6f > 115f);

		// After 40 more seconds every bot reports lap 2 and stands still, and the player is ranked
		// last.
		Run("wait 40");
		Assert.All(Engine.FindAll<BotBehaviour>(), bot =>
		{
			Assert.Equal(2, bot.LapNumber);
			Assert.True(bot.GetComponent<Rigidbody>().velocity.magnitude < 0.1f);
		});
		Assert.Equal("5/5", TextAt(Hud + "Position"));
	}

	[Fact]
	public void ProgressCountsLapsShowsTheLapLabelReddensTheSmokeAndAddsTheRunDistance()
	{
		// Next track and one more lap start Track2 with 2 laps.
		PlayFromMenu("click Canvas/LevelsPanel/NextTrack", "click Canvas/LevelsPanel/MoreLaps");
		Run("wait 1.5");
		Assert.Equal("Track2", Engine.ActiveScene);
		// The lap counter reads 1/2 after the start, the lap label repeats it, and the first
		// finish smoke is blue.
		Assert.Equal("1/2", TextAt(Hud + "Lap"));
		Assert.Equal("1/2", TextAt(Hud + "LapLabel/Number"));
		Assert.Equal(Color.blue, Find("Track/Finish/Smoke0").GetComponent<ParticleSystem>().startColor);
		// The lap label is hidden again 4 seconds after the start.
		Run("wait 2.5");
		Assert.False(Active(Hud + "LapLabel"));

		WaitUntil(() => TextAt(Hud + "Lap") == "2/2");
		Assert.Equal("2/2", TextAt(Hud + "LapLabel/Number"));
		// On the last lap the second finish smoke turns red.
		Assert.Equal(Color.red, Find("Track/Finish/Smoke1").GetComponent<ParticleSystem>().startColor);
		WaitUntil(() => Logged("[analytics] Finish"));
		// The finished race adds 1 to RunDistance.
		Assert.Equal(1, PlayerProfiler.RunDistance);
	}

	[Fact]
	public void RespawnButtonPutsTheCarAboveItsLastWaypointFacingTheNext()
	{
		Race("Track1");
		// Respawn puts the car one unit above Waypoint 1, facing yaw 0, and logs RescueClick.
		Run("wait 2.5", "click " + Hud + "Respawn");

		Vector3 waypoint = Find("Track/Waypoints/Waypoint 1").transform.position;
		Assert.True(Vector3.Distance(waypoint + Vector3.up, Car().position) < 1f);
		Assert.Equal(0f, Yaw(), 1);
		Assert.True(Logged("[analytics] RescueClick"));
	}

	[Fact]
	public void TurningAroundShowsWrongWayUntilTheCarIsRespawned()
	{
		Race("Track1");
		// Holding Right for 1.5 seconds turns the car around, which raises the wrong way warning.
		Run("down " + Right, "wait 1.5", "up " + Right);
		Assert.InRange(Yaw(), 170f, 190f);
		Assert.True(Active(Hud + "WrongWay"));

		// Two seconds later the warning is gone and the car, respawned, faces 20 to 40 degrees.
		Run("wait 2");
		Assert.False(Active(Hud + "WrongWay"));
		Assert.InRange(Yaw(), 20f, 40f);
	}

	[Fact]
	public void CameraButtonSwitchesBetweenTheFollowCameraAndTheCockpit()
	{
		Race("Track1");
		Run("wait 1");
		Transform main = Find("Main Camera").transform;
		// The follow camera sits behind the car along z and above it.
		Assert.True(main.position.z < Car().position.z && main.position.y > Car().position.y);

		// Each click switches between the cockpit camera on the car and the main camera, logging
		// CamChanged each time.
		Run("click " + Hud + "Camera");
		Assert.True(Find("PlayerCar0(Clone)/CockpitCamera").GetComponent<Camera>().enabled);
		Assert.False(main.GetComponent<Camera>().enabled);
		Run("click " + Hud + "Camera");
		Assert.False(Find("PlayerCar0(Clone)/CockpitCamera").GetComponent<Camera>().enabled);
		Assert.Same(main.GetComponent<Camera>(), Camera.main);
		Assert.Equal(2, Log.Count(l => l == "[analytics] CamChanged"));
	}

	[Fact]
	public void PauseStopsTheRaceAndItsAudioUntilResumed()
	{
		Race("Track1");
		// Pause shows an interstitial ad, logs Pause and shows the lap and the position on the
		// pause panel.
		Run("wait 1.5", "click " + Hud + "Pause");
		Assert.True(Active("Canvas/PausePanel"));
		Assert.False(Active("Canvas/GamePanel"));
		Assert.True(Logged("[ad] interstitial shown") && Logged("[analytics] Pause"));
		Assert.Equal("1/1", TextAt("Canvas/PausePanel/Lap"));
		Assert.Equal("1/5", TextAt("Canvas/PausePanel/Position"));
		Vector3 at = Car().position;
		// While paused the car does not move, the music stops and the engine sound source is
		// disabled.
		Run("wait 2");
		Assert.Equal(at, Car().position);
		Assert.False(Find("SoundManager/Music").GetComponent<AudioSource>().isPlaying);
		Assert.False(Find("PlayerCar0(Clone)/EngineSound").GetComponent<AudioSource>().enabled);

		Run("click Canvas/PausePanel/Resume", "wait 0.5");
		// Half a second after Resume the car has moved more than 5 units along z.
		Assert.True(Car().position.z > at.z + 5f);
		Assert.True(Find("SoundManager/Music").GetComponent<AudioSource>().isPlaying);
		Assert.True(Find("PlayerCar0(Clone)/EngineSound").GetComponent<AudioSource>().enabled);
		// Escape during the race pauses it as well.
		Run("key Escape");
		Assert.True(Active("Canvas/PausePanel"));
	}

	[Fact]
	public void PauseMenuRestartReloadsTheTrackAndShopOpensTheMenuOnTheShop()
	{
		Race("Track1");
		// Restart loads Track1 a second time, so the log holds two scene entries; the lap counter
		// reads 0/1 again with the car at Start0.
		Run("wait 2", "click " + Hud + "Pause", "click Canvas/PausePanel/Restart", "wait 0.1");
		Assert.Equal(2, Log.Count(l => l == "[scene] Track1"));
		Assert.Equal("0/1", TextAt(Hud + "Lap"));
		Assert.True(Vector3.Distance(Find("Track/Start0").transform.position, Car().position) < 1f);

		// Shop on the pause panel loads Menu with the car shop open.
		Run("click " + Hud + "Pause", "click Canvas/PausePanel/Shop", "wait 0.1");
		Assert.Equal("Menu", Engine.ActiveScene);
		Assert.True(Active("Canvas/ShopPanel/MidPanel/CarShop"));
	}

	[Fact]
	public void SteeringWellFinishesAheadOfTheAiAndTheEndPanelPaysTheProfile()
	{
		PlayFromMenu();
		SteerToTheFinish();
		// The Finish log entry ends in "=" and the place.
		int place = int.Parse(Log.First(l => l.StartsWith("[analytics] Finish")).Split('=')[1]);
		Assert.InRange(place, 1, 4);
		Vector3 at = Car().position;
		// After the finish, Respawn neither moves the car nor logs RescueClick.
		Run("click " + Hud + "Respawn");
		Assert.True(Vector3.Distance(at, Car().position) < 1f);
		Assert.False(Logged("RescueClick"));

		Run("wait 3");
		// The leading "+" is dropped. Worked: with 12 waypoints and second place the race pays 12
		// × (6 − 2) = 48, offered doubled as +96.
		int points = int.Parse(TextAt("Canvas/VideoAdPanel/Points").Substring(1));
		Assert.Equal(Find("Track/Waypoints").transform.childCount * (6 - place), points);
		Assert.Equal("+" + points * 2, TextAt("Canvas/VideoAdPanel/DoublePoints"));
		// Watch closes the ad panel and pays the doubled points into score and experience, with
		// one race and one new case counted.
		Run("click Canvas/VideoAdPanel/Watch");
		Assert.False(Active("Canvas/VideoAdPanel"));
		Assert.Equal("+" + points * 2, TextAt("Canvas/EndPanel/Gained"));
		Assert.Equal(place + "/5", TextAt("Canvas/EndPanel/Position"));
		Assert.True(Active("Canvas/EndPanel/NewCasePanel"));
		Assert.Equal(points * 2, PlayerProfiler.Score);
		Assert.Equal(points * 2, PlayerProfiler.Exp);
		Assert.Equal(1, PlayerProfiler.RaceCount);
		Assert.Equal(1, PlayerProfiler.CaseCount);

		// Taking the case leads to the level panel, whose bar matches the profile's progress, and
		// plays LevelUp.
		Run("click Canvas/EndPanel/NewCasePanel/Take", "wait 2");
		Assert.True(Active("Canvas/EndPanel/LevelPanel"));
		Assert.Equal(PlayerProfiler.CurrentLevelProgress, Find("Canvas/EndPanel/LevelProgress/Fill").GetComponent<UnityEngine.UI.Image>().fillAmount, 2);
		Assert.True(Logged("[sound] LevelUp"));
		Run("click Canvas/EndPanel/LevelPanel/Next", "wait 1.2");
		// The score counts up: 1.2 seconds in, it lies strictly between 0 and the total, and two
		// seconds later it shows the total.
		Assert.InRange(int.Parse(TextAt("Canvas/EndPanel/Score")), 1, points * 2 - 1);
		Run("wait 2");
		Assert.Equal((points * 2).ToString(), TextAt("Canvas/EndPanel/Score"));

		// Next on the result panel returns to the menu on the stats panel.
		Run("click Canvas/EndPanel/ResultPanel/Next", "wait 0.1");
		Assert.Equal("Menu", Engine.ActiveScene);
		Assert.True(Active("Canvas/StatsPanel"));
	}

	[Fact]
	public void MinimapArrowPainterAndHintFollowTheTrack()
	{
		Race("Track2");
		Assert.True(Active(Hud + "Hint"));
		// A tap hides the hint.
		Run("tap", "wait 1");
		Assert.False(Active(Hud + "Hint"));

		Vector2 pointer = ((RectTransform)Find(Hud + "Minimap/Player").transform).anchoredPosition;
		Vector3 size = Find("Track/Road").GetComponent<MeshRenderer>().bounds.size;
		// Worked: the minimap pointer is the car's x or z over the road's size on that axis, times
		// 200, so a car at x 10 on a road 400 wide sits at 5.
		Assert.Equal(Car().position.x / size.x * 200f, pointer.x, 1);
		Assert.Equal(Car().position.z / size.z * 200f, pointer.y, 1);
		// Each AI pointer has moved off 0 on y.
		Assert.All(Enumerable.Range(0, 4), i => Assert.NotEqual(0f, ((RectTransform)Find(Hud + "Minimap/Ai" + i).transform).anchoredPosition.y));

		// SetTarget turns the arrow's yaw to the waypoint's heading, Atan2(x, z) in degrees.
		Run("call NavigationArrow NavigationArrow.SetTarget \"Track/Waypoints/Waypoint 3\"", "wait 0.1");
		Vector3 to = Find("Track/Waypoints/Waypoint 3").transform.position - Find("NavigationArrow").transform.position;
		Assert.Equal(Mathf.Atan2(to.x, to.z) * Mathf.Rad2Deg, Find("NavigationArrow").transform.eulerAngles.y, 1);
		Assert.Equal(new Color(0.55f, 0.45f, 0.3f), Find("Track/Road").GetComponent<MeshRenderer>().material.GetColor("_DiffuseColor"));
	}

	[Fact]
	public void ShadowBorderMonitorAndPropReactToTheDriving()
	{
		Race("Track1");
		// The track monitor's steer input is read through the host, which logs the returned value.
		Run("call PlayerCar0(Clone)/TrackMonitor TrackMonitorScript.GetSteerInput");
		Assert.True(Logged("[host] TrackMonitorScript.GetSteerInput returned 0.4242"));

		// After a short left tap and 3 seconds of driving, the cone's rigidbody has a mass of 20.
		Run("down " + Left, "wait 0.06", "up " + Left, "wait 3");
		Assert.Equal(20f, Find("Track/Cone").GetComponent<Rigidbody>().mass);

		Renderer shadow = Find("PlayerCar0(Clone)/Shadow").GetComponent<Renderer>();
		Assert.True(shadow.enabled);
		// Respawn hides the car's shadow, which is shown again a second later.
		Run("click " + Hud + "Respawn");
		Assert.False(shadow.enabled);
		Run("wait 1");
		Assert.True(shadow.enabled);
	}

	[Fact]
	public void UfoLaysWaypointsEvery35UnitsAlongTheBordersAndTheWaypointMenusRenumberThem()
	{
		Race("Track1");
		Vector3 start = Find("Track/Ufo").transform.position, forward = Find("Track/Ufo").transform.forward;
		// One Move from the Ufo's start lays waypoints 35 and 70 units ahead.
		Run("call Track/Ufo UfoScript.Move");

		Transform root = Find("Track/UfoWaypoints").transform;
		Assert.Equal(2, root.childCount);
		Assert.True(Vector3.Distance(start + forward * 35f, root.GetChild(0).position) < 0.01f);
		Assert.True(Vector3.Distance(start + forward * 70f, root.GetChild(1).position) < 0.01f);
		// Reverse order and then Reset renumber the children, so Waypoint 0 is the one 70 units
		// ahead.
		Run("menu Track/UfoWaypoints/Waypoint(Clone) Reverse order", "menu Track/UfoWaypoints/Waypoint(Clone) Reset waypoints");
		Assert.True(Vector3.Distance(start + forward * 70f, Find("Track/UfoWaypoints/Waypoint 0").transform.position) < 0.01f);
		Assert.True(Vector3.Distance(start + forward * 35f, Find("Track/UfoWaypoints/Waypoint 1").transform.position) < 0.01f);

		// Along the top straight, which runs -x: 30 units are carried over, so the next waypoints come after 5, 40 and 75.
		Run("call Track/Ufo Transform.set_position 40,4,80", "call Track/Ufo Transform.set_eulerAngles 0,270,0", "call Track/Ufo UfoScript.Move");
		Assert.Equal(5, root.childCount);
		for (int i = 2; i < 5; i++)
			Assert.True(Vector3.Distance(new Vector3(105f - 35f * i, 4f, 80f), root.GetChild(i).position) < 0.01f);
	}
}
