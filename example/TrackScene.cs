// Scenes "Track1".."Track3" (build indexes 2..4): a closed loop track (one shape generator, a corner list per track) with
// its waypoints, start slots, borders, road and props, the player and AI car prefabs, and the race HUD, wired as the
// track scenes wire them.
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

/// <summary>
/// Builds one playable track scene out of plain objects. Build is the entry point, and everything
/// else here is a private helper it calls. The road footprint, walls, waypoints and start slots are
/// all derived from the corner list in Loops, using the constants below.
/// </summary>
public static class TrackScene
{
	/// <summary>
	/// Full road width. Each wall's inner face sits Width/2 = 8.25 from the centre line, waypoint
	/// triggers span 16.5 across, and the road slab is padded by Width + 20.
	/// </summary>
	private const float Width = 16.5f;
	private const float WallThickness = 2f;
	/// <summary>
	/// The first and last waypoints on each edge stand this far in from the edge's corners.
	/// </summary>
	private const float CornerGap = 12f;
	/// <summary>
	/// This is a target rather than an exact spacing: the count per edge is rounded, then the
	/// points are spread evenly.
	/// </summary>
	private const float WaypointSpacing = 35f;

	// Top speed (km/h) of each shop car, in shop order.
	private static readonly float[] MaxSpeeds = { 100f, 110f, 120f, 130f, 140f, 150f };

	// Each track's centre line: its corners (x, z) in driving order, every edge along a world axis.
	private static readonly float[][] Loops =
	{
		new float[] { 40, 0, 40, 80, -40, 80, -40, -80, 40, -80 },
		new float[] { 60, 0, 60, 100, -60, 100, -60, -100, 60, -100 },
		new float[] { 40, 0, 40, 80, -60, 80, -60, 0, -10, 0, -10, -80, 40, -80 },
	};

	/// <summary>
	/// Indexed by track - 1, like Loops, so there is one diffuse colour per track for the scene
	/// painter.
	/// </summary>
	private static readonly Color[] SceneColors = { new Color(0.4f, 0.4f, 0.45f), new Color(0.55f, 0.45f, 0.3f), new Color(0.3f, 0.45f, 0.55f) };

	/// <summary>
	/// The track number is 1-based (1..3), and track - 1 indexes Loops and SceneColors, so any
	/// other value throws. Managers are built first. The preset must exist before GameManager and
	/// the HUD, because the HUD's minimap takes the preset's "Road" renderer.
	/// </summary>
	public static void Build(int track)
	{
		Managers.Build();

		GameObject camera = global::Build.Go("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<RCCCarCamera>();

		var road = new Material("road");
		var border = new Material("border");
		// Road and border materials are shared by every road and wall, and also by the painter
		// below. Recolouring them there recolours the whole track.
		GameObject preset = Track(Loops[track - 1], road, border);

		GameManager manager = global::Build.Go("GameManager").AddComponent<GameManager>();
		global::Build.Set(manager, "_trackPresets", new[] { preset });
		global::Build.Set(manager, "_carPlayerPrefabs", PlayerCars());
		global::Build.Set(manager, "_carAIPrefabs", AiCars());
		// The child name "Road" is set by the Box call inside Track. Renaming it there breaks this
		// lookup.
		Hud(manager, preset.transform.Find("Road").GetComponent<MeshRenderer>());

		global::Build.Go("NavigationArrow").AddComponent<NavigationArrow>().transform.position = new Vector3(0f, 3f, 0f);
		ScenePainterScript painter = global::Build.Go("ScenePainter").AddComponent<ScenePainterScript>();
		painter.MatsToPaint = new[] { road, border };
		painter.DifColor = SceneColors[track - 1];
		painter.EmissionColor = Color.black;
	}

	// The track preset (inactive until GameManager picks it): road, borders, waypoints, start slots, finish smoke, a prop and
	// the waypoint-laying UFO.
	private static GameObject Track(float[] loop, Material roadMaterial, Material borderMaterial)
	{
		// Loop holds flat x,z pairs, so track 1's ten numbers give five corners.
		int count = loop.Length / 2;
		var corners = new Vector3[count];
		for (int i = 0; i < count; i++)
			corners[i] = new Vector3(loop[2 * i], 0f, loop[2 * i + 1]);
		GameObject root = global::Build.Go("Track", null, false);

		// An axis-aligned bounding box of the corners. For track 1 this is min (-40, 0, -80) and
		// max (40, 0, 80).
		Vector3 min = corners[0], max = corners[0];
		foreach (Vector3 c in corners)
		{
			min = new Vector3(Mathf.Min(min.x, c.x), 0f, Mathf.Min(min.z, c.z));
			max = new Vector3(Mathf.Max(max.x, c.x), 0f, Mathf.Max(max.z, c.z));
		}
		// For track 1 this is (80, 0, 160) + (36.5, 1, 36.5) = (116.5, 1, 196.5). That is one flat
		// slab reaching 18.25 past the extreme centre lines, which is 10 beyond the road edges.
		Vector3 roadSize = max - min + new Vector3(Width + 20f, 1f, Width + 20f);
		// The collider is centred 0.5 below the object, so the 1-high slab's top face lies at y =
		// 0 under the cars. It uses layer 11, while walls use layer 10.
		GameObject road = Box("Road", root.transform, (min + max) / 2f, new Vector3(0f, -0.5f, 0f), roadSize, 11);
		MeshRenderer roadMesh = road.AddComponent<MeshRenderer>();
		roadMesh.material = roadMaterial;
		// The renderer bounds are given the slab's size around the object's position. These bounds
		// come with the renderer that the minimap receives as TrackMesh.
		roadMesh.bounds = new Bounds(road.transform.position, roadSize);

		Transform borders = global::Build.Go("Borders", root.transform).transform;
		// Two passes: side 1 lays left walls and side -1 lays right walls, one wall per edge, 2 *
		// count walls in all.
		foreach (float side in new[] { 1f, -1f })
			for (int i = 0; i < count; i++)
			{
				// Offset wraps its index, so i + 1 == count closes the loop back at corner 0.
				Vector3 a = Offset(corners, i, side), b = Offset(corners, i + 1, side);
				// Points away from the road: left of the driving direction for side 1, right of it
				// for side -1.
				Vector3 normal = Left(b - a) * side;
				// Edges lie along world axes, so Abs(b - a) is the wall's length on one axis and
				// Abs(normal) * 2 its thickness on the other. For track 1, edge 0 on the left runs
				// from (31.75, 0, 0) to (31.75, 0, 71.75), giving size (2, 10, 71.75). The wall is
				// centred 1 further out at x = 30.75, so its inner face is the offset line.
				Vector3 size = Abs(b - a) + Abs(normal) * WallThickness + new Vector3(0f, 10f, 0f);
				Box(side > 0f ? "Left" : "Right", borders, (a + b) / 2f + normal * (WallThickness / 2f), new Vector3(0f, 4f, 0f), size, 10)
					.AddComponent<MeshRenderer>().material = borderMaterial;
			}

		var points = new List<Vector3>();
		var edges = new List<Vector3>();
		for (int i = 0; i < count; i++)
		{
			// The modulo makes the last edge run from the last corner back to corner 0.
			Vector3 a = corners[i], edge = corners[(i + 1) % count] - a;
			// Track 1's 80-long edges give round((80 - 24) / 35) + 1 = 3 points, and its 160-long
			// edges give round(3.886) + 1 = 5, for 17 waypoints in all. The minimum of 2 keeps
			// both end points on a short edge.
			int onEdge = Mathf.Max(2, Mathf.RoundToInt((edge.magnitude - 2f * CornerGap) / WaypointSpacing) + 1);
			for (int k = 0; k < onEdge; k++)
			{
				// The points spread evenly from CornerGap to length - CornerGap. On an 80-long
				// edge they fall at 12, 40 and 68, so track 1's first waypoint is (40, 0, 12).
				points.Add(a + edge.normalized * (CornerGap + k * (edge.magnitude - 2f * CornerGap) / (onEdge - 1)));
				// Kept index-aligned with points, so edges[i] is the direction of the edge that
				// points[i] lies on.
				edges.Add(edge.normalized);
			}
		}
		// Each waypoint is turned along the road as driven from the one before it.
		Transform waypoints = global::Build.Go("Waypoints", root.transform).transform;
		// Point 0's predecessor wraps to the last point. On track 1 that is (40, 0, -12), so
		// waypoint 0 faces (0, 0, 24). A first point after a corner faces diagonally, from the
		// previous edge's last point.
		for (int i = 0; i < points.Count; i++)
			Waypoint("Waypoint " + i, waypoints, points[i], points[i] - points[(i + points.Count - 1) % points.Count], edges[i]);

		// The grid and finish line sit at waypoint 0, CornerGap past corner 0 along the first
		// edge.
		Vector3 start = points[0], forward = edges[0], left = Left(forward);
		// Five slots in a staggered grid: slot i stands 6 + 5i behind the start, alternately 3.5
		// left and right. On track 1 slot 0 is at (36.5, 0, 6), slot 1 at (43.5, 0, 1) and slot 2
		// at (36.5, 0, -4).
		for (int i = 0; i < 5; i++)
		{
			GameObject slot = global::Build.Go("Start" + i, root.transform);
			slot.transform.position = start - forward * (6f + 5f * i) + left * (i % 2 == 0 ? 3.5f : -3.5f);
			slot.transform.rotation = Quaternion.LookRotation(forward);
			slot.AddComponent<StartPositionScript>();
		}

		GameObject finish = global::Build.Go("Finish", root.transform);
		finish.transform.position = start;
		for (int i = 0; i < 2; i++)
			global::Build.Go("Smoke" + i, finish.transform).AddComponent<ParticleSystem>().transform.position = start + left * (i == 0 ? 1f : -1f) * (Width / 2f + 1f);
		finish.AddComponent<FinishSmokeScript>();

		// The cone stands 20 ahead of the start and 6.75 left of centre, which is 1.5 inside the
		// left edge. Its 1.5 cube collider is raised 0.75 so it rests on y = 0. On track 1 it
		// stands at (33.25, 0, 32).
		GameObject cone = Box("Cone", root.transform, start + forward * 20f + left * (Width / 2f - 1.5f), new Vector3(0f, 0.75f, 0f), new Vector3(1.5f, 1.5f, 1.5f), 0);
		cone.AddComponent<MeshRenderer>().material = new Material("cone");
		global::Build.Set(cone.AddComponent<MovableStaticObject>(), "_mass", 20);

		GameObject ufo = global::Build.Go("Ufo", root.transform);
		// The UFO is placed from corner 0 rather than from the start, 5 along the first edge and 4
		// up.
		ufo.transform.position = corners[0] + forward * 5f + Vector3.up * 4f;
		ufo.transform.rotation = Quaternion.LookRotation(forward);
		// An editor tool, disabled: its Update would fly it along the borders. Its waypoint prefab is inactive, so laid copies
		// wait inactive until renamed (in the editor no Awake runs on them).
		UfoScript ufoScript = ufo.AddComponent<UfoScript>();
		ufoScript.enabled = false;
		ufoScript.WaypointsRoot = global::Build.Go("UfoWaypoints", root.transform).transform;
		// The prefab source has no parent. Waypoint(wp, edge) gives it the same tag, script and
		// trigger as the laid waypoints, sized for the first edge.
		GameObject wpPrefab = global::Build.Go("Waypoint", null, false);
		Waypoint(wpPrefab, forward);
		ufoScript.WpPref = global::Build.Prefab(wpPrefab);
		return root;
	}

	/// <summary>
	/// Only the facing comes from along. The trigger's size comes from the edge direction, which
	/// can differ from along at the first point after a corner.
	/// </summary>
	private static void Waypoint(string name, Transform parent, Vector3 position, Vector3 along, Vector3 edge)
	{
		GameObject wp = global::Build.Go(name, parent);
		wp.transform.position = position;
		wp.transform.rotation = Quaternion.LookRotation(along);
		Waypoint(wp, edge);
	}

	// A waypoint: tagged, registered by WaypointScript, a trigger across the road (2 deep along the edge).
	private static void Waypoint(GameObject wp, Vector3 edge)
	{
		wp.tag = "Waypoint";
		wp.AddComponent<WaypointScript>();
		Collider trigger = wp.AddComponent<Collider>();
		trigger.isTrigger = true;
		trigger.center = new Vector3(0f, 2f, 0f);
		// For an edge along z this is (16.5, 6, 2). With the centre 2 up, the box spans heights -1
		// to 5.
		trigger.size = Abs(edge) * 2f + Abs(Left(edge)) * Width + new Vector3(0f, 6f, 0f);
	}

	/// <summary>
	/// Center is the collider's offset from the object's position, so callers give it to sit the
	/// box on or above the ground. The layer separates road (11), walls (10) and props (0).
	/// </summary>
	private static GameObject Box(string name, Transform parent, Vector3 position, Vector3 center, Vector3 size, int layer)
	{
		GameObject go = global::Build.Go(name, parent);
		go.layer = layer;
		go.transform.position = position;
		Collider box = go.AddComponent<Collider>();
		box.center = center;
		box.size = size;
		return go;
	}

	// A corner of the line half the road's width to the left (side 1) or right (side -1) of the centre line.
	private static Vector3 Offset(Vector3[] corners, int i, float side)
	{
		// The index is taken modulo n, so callers may pass n to mean corner 0.
		int n = corners.Length;
		Vector3 corner = corners[i % n];
		Vector3 inNormal = Left(corner - corners[(i + n - 1) % n]), outNormal = Left(corners[(i + 1) % n] - corner);
		// When the in and out normals match, the corner lies mid-straight, as corner 0 of each
		// loop does, and one normal is used so the offset is not doubled. At a right-angle corner
		// the two unit normals add to a diagonal that reaches where both offset lines cross. On
		// track 1's left side, (40, 80) becomes (31.75, 71.75).
		return corner + (inNormal == outNormal ? inNormal : inNormal + outNormal) * (side * Width / 2f);
	}

	/// <summary>
	/// Turns an xz direction a quarter turn, (x, z) to (-z, x), after normalising. Forward (0, 0,
	/// 1) gives (-1, 0, 0), the world's left. Any y component is dropped.
	/// </summary>
	private static Vector3 Left(Vector3 direction)
	{
		Vector3 d = direction.normalized;
		return new Vector3(-d.z, 0f, d.x);
	}

	private static Vector3 Abs(Vector3 v) { return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z)); }

	/// <summary>
	/// One prefab per MaxSpeeds entry, so car model i gets top speed MaxSpeeds[i]. For example, the
	/// sixth car gets 150.
	/// </summary>
	private static GameObject[] PlayerCars()
	{
		var cars = new GameObject[MaxSpeeds.Length];
		for (int i = 0; i < cars.Length; i++)
		{
			GameObject car = Assets.Car("PlayerCar" + i, i);
			car.AddComponent<PlayerCar>();
			car.AddComponent<RCCCarControllerV2>().maxspeed = MaxSpeeds[i];
			Body(car);
			Camera cockpit = global::Build.Go("CockpitCamera", car.transform).AddComponent<Camera>();
			cockpit.transform.localPosition = new Vector3(0f, 1.2f, 0.3f);
			// The cockpit camera sits 1.2 up and 0.3 forward and starts disabled.
			cockpit.enabled = false;
			global::Build.Source(global::Build.Go("EngineSound", car.transform), "engine", 2f, true);
			global::Build.Source(global::Build.Go("SkidSound", car.transform), "skid", 1f);
			GameObject shadow = global::Build.Go("Shadow", car.transform);
			shadow.transform.localPosition = new Vector3(0f, -0.05f, 0f);
			shadow.AddComponent<MeshRenderer>().material = new Material("shadow");
			shadow.AddComponent<FakeShadowScript>();
			global::Build.Go("TrackMonitor", car.transform).AddComponent<TrackMonitorScript>();
			// The prefab is taken only after every component and child is in place.
			cars[i] = global::Build.Prefab(car);
		}
		return cars;
	}

	/// <summary>
	/// Three AI cars built from models 0, 2 and 4 (i * 2).
	/// </summary>
	private static GameObject[] AiCars()
	{
		var cars = new GameObject[3];
		for (int i = 0; i < cars.Length; i++)
		{
			GameObject car = Assets.Car("AiCar" + i, i * 2);
			// This assumes the car from Assets.Car already carries CarPainterScript and
			// SpoilerScript. GetComponent would return null otherwise, and these lines would
			// throw.
			car.GetComponent<CarPainterScript>().RandomColor = true;
			global::Build.Set(car.GetComponent<SpoilerScript>(), "_randomSpoiler", true);
			car.AddComponent<BotBehaviour>();
			car.AddComponent<CarController>();
			Body(car);
			cars[i] = global::Build.Prefab(car);
		}
		return cars;
	}

	private static void Body(GameObject car)
	{
		// Used by both player and AI cars. The 1.5-high box is raised 0.75, so its bottom is at
		// the car's origin.
		car.AddComponent<Rigidbody>().mass = 1200f;
		Collider box = car.AddComponent<Collider>();
		box.center = new Vector3(0f, 0.75f, 0f);
		box.size = new Vector3(2.5f, 1.5f, 2.5f);
	}

	/// <summary>
	/// Only the game panel and its hint start visible. The pause, loading and end panels are built
	/// inactive, and the menu's handlers switch between them.
	/// </summary>
	private static void Hud(GameManager manager, MeshRenderer trackMesh)
	{
		Transform canvas = global::Build.Ui("Canvas", null, true, 1280f, 720f).transform;
		GameMenu menu = global::Build.Go("GameMenu").AddComponent<GameMenu>();

		GameObject game = global::Build.Ui("GamePanel", canvas);
		menu.gamePanel = game;
		global::Build.Button("Pause", game.transform, menu.OnPause);
		// The Respawn and Camera buttons get no handler here. They are handed to GameManager
		// instead.
		manager.RespawnButton = global::Build.Button("Respawn", game.transform);
		manager.CamButton = global::Build.Button("Camera", game.transform);
		manager.LapsTitle = global::Build.Label("Lap", game.transform);
		manager.PositionTitle = global::Build.Label("Position", game.transform);
		menu.SpeedometrText = global::Build.Label("Speed", game.transform);
		menu.WrongWayLabel = Titled("WrongWay", game.transform, LocalizationManager.TextItems.WrongWay, false);
		manager.LapLabel = Titled("LapLabel", game.transform, LocalizationManager.TextItems.Lap, false);
		// The lap number is a child of the lap label, so it shows and hides with it.
		manager.LapNumberText = global::Build.Label("Number", manager.LapLabel.transform);
		Controls(game.transform);
		Pedals(game.transform);
		Minimap(game.transform, trackMesh);
		// The only HUD element built active that removes itself, hiding on any tap.
		Titled("Hint", game.transform, LocalizationManager.TextItems.TapToContinue, true).AddComponent<HideOnAnyTap>();

		GameObject pause = Titled("PausePanel", canvas, LocalizationManager.TextItems.Pause, false);
		menu.pausePanel = pause;
		menu.PauseLapText = global::Build.Label("Lap", pause.transform);
		menu.PausePositionText = global::Build.Label("Position", pause.transform);
		global::Build.Button("Resume", pause.transform, menu.OnBack);
		global::Build.Button("Restart", pause.transform, menu.OnRestart);
		global::Build.Button("Menu", pause.transform, menu.OnMenu);
		global::Build.Button("Shop", pause.transform, menu.OnShop);
		menu.loadingPanel = Titled("LoadingPanel", canvas, LocalizationManager.TextItems.Loading, false);

		menu.EndPanel = End(canvas, menu);
		DoubleRewardPanelScript doublePanel = MenuScene.VideoPanel<DoubleRewardPanelScript>(canvas);
		doublePanel.PointsText = global::Build.Label("Points", doublePanel.transform);
		doublePanel.DoublePointsText = global::Build.Label("DoublePoints", doublePanel.transform);
		menu.VideoAdPanel = doublePanel;
	}

	private static GameObject Titled(string name, Transform parent, LocalizationManager.TextItems title, bool active)
	{
		// The localized title child's text comes from the given TextItems entry.
		GameObject go = global::Build.Ui(name, parent, active);
		global::Build.Localized("Title", go.transform, title);
		return go;
	}

	private static void Controls(Transform parent)
	{
		GameObject go = global::Build.Ui("Controls", parent);
		ControlsManager controls = go.AddComponent<ControlsManager>();
		// The arrow pair starts inactive and is the only control set handed to ControlsManager.
		GameObject arrows = global::Build.Ui("Arrows", go.transform, false);
		Steer("Left", arrows.transform, -1f);
		Steer("Right", arrows.transform, 1f);
		global::Build.Set(controls, "_controls", new[] { arrows });
		global::Build.Set(controls, "_boostButton", Press("Boost", go.transform, MIButton.Boost));
		// The handbrake button is not handed to ControlsManager, unlike Boost.
		Press("Handbrake", go.transform, MIButton.Handbrake);
	}

	private static void Steer(string name, Transform parent, float value)
	{
		MButtonAxis button = null;
		// The button variable is declared before the lambdas so they capture it. They read it at
		// press time, after the assignment has set it to the MButtonAxis added on the same object.
		button = global::Build.Hold(name, parent, () => button.OnDown(), () => button.OnUp()).gameObject.AddComponent<MButtonAxis>();
		global::Build.Set(button, "_axisName", Axis.Horizontal);
		// The steering value is -1 for Left and 1 for Right on the Horizontal axis.
		global::Build.Set(button, "_pressedValue", value);
	}

	private static GameObject Press(string name, Transform parent, MIButton value)
	{
		MButtonScript button = null;
		// Same capture pattern as Steer. The returned object is what ControlsManager gets as its
		// boost button.
		button = global::Build.Hold(name, parent, () => button.OnDown(), () => button.OnUp()).gameObject.AddComponent<MButtonScript>();
		global::Build.Set(button, "_buttonName", value);
		return button.gameObject;
	}

	private static void Pedals(Transform parent)
	{
		GameObject go = global::Build.Ui("Pedals", parent);
		UiPedalsInitializer pedals = go.AddComponent<UiPedalsInitializer>();
		// The RCCMobileButtons hub sits on its own child, beside the gas and brake pictures.
		pedals.ButtonsHub = global::Build.Ui("MobileButtons", go.transform).AddComponent<RCCMobileButtons>();
		pedals.GasButton = global::Build.Picture("Gas", go.transform, "gas").gameObject;
		pedals.BrakeButton = global::Build.Picture("Brake", go.transform, "brake").gameObject;
	}

	private static void Minimap(Transform parent, MeshRenderer trackMesh)
	{
		GameObject go = global::Build.Ui("Minimap", parent);
		MinimapScript minimap = go.AddComponent<MinimapScript>();
		minimap.TrackMesh = trackMesh;
		minimap.MapImage = (RectTransform)global::Build.Picture("Map", go.transform, "minimap").transform;
		minimap.MapImage.sizeDelta = new Vector2(200f, 200f);
		minimap.PointerPlayer = (RectTransform)global::Build.Picture("Player", go.transform, "pointer_player").transform;
		// One AI pointer per GameManager.OpponentsCount.
		minimap.PointersAi = new RectTransform[GameManager.OpponentsCount];
		for (int i = 0; i < minimap.PointersAi.Length; i++)
			minimap.PointersAi[i] = (RectTransform)global::Build.Picture("Ai" + i, go.transform, "pointer_ai").transform;
	}

	private static EndPanel End(Transform canvas, GameMenu menu)
	{
		GameObject go = global::Build.Ui("EndPanel", canvas, false);
		EndPanel end = go.AddComponent<EndPanel>();
		global::Build.Set(end, "_levelProgressSlider", MenuScene.Slider("LevelProgress", go.transform));
		global::Build.Set(end, "_levelText", global::Build.Label("Level", go.transform));
		global::Build.Set(end, "_gainedScoreText", global::Build.Label("Gained", go.transform));
		global::Build.Set(end, "_endLabel", global::Build.Label("Title", go.transform));
		global::Build.Set(end, "_scoreText", global::Build.Label("Score", go.transform));
		global::Build.Set(end, "_positionText", global::Build.Label("Position", go.transform));
		GameObject newCase = Titled("NewCasePanel", go.transform, LocalizationManager.TextItems.Case, false);
		// Take moves the end panel to state 1 and the level panel's Next to state 2. The result
		// panel's buttons go straight to the menu.
		global::Build.Button("Take", newCase.transform, () => end.SwitchState(1));
		GameObject level = global::Build.Ui("LevelPanel", go.transform, false);
		global::Build.Button("Next", level.transform, () => end.SwitchState(2));
		GameObject result = global::Build.Ui("ResultPanel", go.transform, false);
		global::Build.Button("Next", result.transform, menu.OnNextLevel);
		global::Build.Button("Restart", result.transform, menu.OnRestart);
		global::Build.Button("Menu", result.transform, menu.OnMenu);
		// The sub-panels are handed over only after their buttons exist. All three start inactive.
		global::Build.Set(end, "_newCasePanel", newCase);
		global::Build.Set(end, "_levelPanel", level);
		global::Build.Set(end, "_resultPanel", result);
		return end;
	}
}
