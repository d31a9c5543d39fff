// Rules the menu and the race rest on (levels, ownership, start slots and waypoints, palette), and the data readers.
using System.IO;
using System.Xml;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the rules under the menu and the race by calling the profile, track, palette and reader
/// APIs directly, without clicking through the UI. It covers the experience-to-level maths, paint
/// and spoiler ownership, and how the TrackManager singleton hands out start slots and waypoints.
/// It also covers the palette index fallback and the CSV, item-XML and XMLNode readers. The track
/// test resets the singleton's lists before and after itself, and the reader test swaps the
/// resources folder and puts it back.
/// </summary>
public class RulesTests : GameTest
{
	[Fact]
	public void LevelProgressAndExpFollowTheLevelCosts()
	{
		Assert.Equal((1, 0f, 0), (PlayerProfiler.CurrentLevel, PlayerProfiler.CurrentLevelProgress, PlayerProfiler.CurrentLevelExp));
		// The level boundaries show in these numbers: 100 exp reaches level 2 with zero progress,
		// and 250 exp is 150 into level 2. Since 150 is 0.75 of the level, level 2 spans 200 exp
		// and level 3 starts at 300.
		PlayerProfiler.Exp = 100;
		Assert.Equal((2, 0f, 0), (PlayerProfiler.CurrentLevel, PlayerProfiler.CurrentLevelProgress, PlayerProfiler.CurrentLevelExp));
		PlayerProfiler.Exp = 250;
		Assert.Equal((2, 0.75f, 150), (PlayerProfiler.CurrentLevel, PlayerProfiler.CurrentLevelProgress, PlayerProfiler.CurrentLevelExp));
		// A lower value does not replace the stored experience, so it stays at 250.
		PlayerProfiler.Exp = 200;
		Assert.Equal(250, PlayerProfiler.Exp);
		PlayerProfiler.Exp = 600;
		Assert.Equal(4, PlayerProfiler.CurrentLevel);
		// GetExpByLvl returns the total experience at which a level starts, which is 300 for level
		// 3, matching the boundary traced above.
		Assert.Equal(300, PlayerProfiler.GetExpByLvl(3));
	}

	[Fact]
	public void PaintZeroIsAlwaysOwnedAndSpoilerSlotsFollowTheBody()
	{
		// GetItem takes body then paint here: body 1 owns paint 0 without a purchase, while body 0
		// and paint 1 are not owned.
		Assert.True(PlayerProfiler.GetItem(1, 0));
		Assert.False(PlayerProfiler.GetItem(0, 0));
		Assert.False(PlayerProfiler.GetItem(1, 1));
		for (int i = 0; i < 5; i++)
			if (i != 3)
				PlayerProfiler.SetSpoilerOwned(2, i);
		// Slot 3 is the only unowned spoiler on body 2, so the random pick has a single choice.
		Assert.Equal(3, PlayerProfiler.GetRandomAvailableSpoiler(2));
		PlayerProfiler.SetSpoilerOwned(2, 3);
		// With every slot of body 2 owned, the pick returns -1, so body 2 has five spoiler slots.
		Assert.Equal(-1, PlayerProfiler.GetRandomAvailableSpoiler(2));
		for (int i = 0; i < 19; i++)
			PlayerProfiler.SetSpoilerOwned(5, i);
		// Body 5 still has slot 19 free after 0 to 18 are owned, so its slot count depends on the
		// body.
		Assert.Equal(19, PlayerProfiler.GetRandomAvailableSpoiler(5));
	}

	[Fact]
	public void TrackManagerHandsOutStartSlotsAndWrapsWaypoints()
	{
		TrackManager track = TrackManager.Instance;
		// TrackManager is a singleton whose lists outlive a test, so they are cleared here and
		// again in finally.
		track.ResetList();
		try
		{
			Transform root = Build.Go("Track").transform;
			StartPositionScript first = Build.Go("Slot0", root).AddComponent<StartPositionScript>();
			Build.Go("Slot1", root).AddComponent<StartPositionScript>();
			// Only the first slot is registered, yet both are handed out in name order before
			// null, so sibling slots under the same parent are picked up as well.
			track.AddStartPosition(first);
			Assert.Equal("Slot0", track.GetEmptyStartPosition().name);
			Assert.Equal("Slot1", track.GetEmptyStartPosition().name);
			Assert.Null(track.GetEmptyStartPosition());

			var waypoints = new WaypointScript[3];
			// The waypoints are created out of order to show that the start waypoint and the next
			// waypoint follow the number in the name, not the creation order.
			foreach (int i in new[] { 2, 0, 1 })
				waypoints[i] = Build.Go("Waypoint " + i, root).AddComponent<WaypointScript>();
			Assert.Same(waypoints[0], track.GetStartWaypoint());
			WaypointsTracker tracker = Build.Go("Car", root).AddComponent<WaypointsTracker>();
			// Build.Set writes the tracker's Target field by name, so the next waypoint is asked
			// for from a chosen position.
			Build.Set(tracker, "Target", waypoints[1]);
			Assert.Same(waypoints[2], track.GetNextWaypoint(tracker));
			Build.Set(tracker, "Target", waypoints[2]);
			// After the last waypoint the sequence wraps back to waypoint 0.
			Assert.Same(waypoints[0], track.GetNextWaypoint(tracker));
		}
		finally
		{
			track.ResetList();
		}
	}

	[Fact]
	public void PaletteFallsBackToTheFirstColour()
	{
		// Indices below 0 and from 16 upward return the same object as index 0.
		Assert.Same(Palette.GetColorByIndex(0), Palette.GetColorByIndex(-1));
		Assert.Same(Palette.GetColorByIndex(0), Palette.GetColorByIndex(16));
		Assert.Equal(new Color(0f, 0f, 1f), Palette.GetColorByIndex(8).MainColor);
	}

	[Fact]
	public void CsvAndXmlAssetsAreReadFromResources()
	{
		string folder = Path.Combine(Path.GetTempPath(), "menu-resources-" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		string saved = Engine.ResourcesFolder;
		// Readers resolve names against Engine.ResourcesFolder, so it points at a fresh temp
		// folder and is restored in finally.
		Engine.ResourcesFolder = folder;
		try
		{
			// The file is written as cars.txt but read by the bare name cars. Cells are split on
			// tabs, and the text after a comma is dropped, so the header reads as name and cost.
			File.WriteAllText(Path.Combine(folder, "cars.txt"), "name\tcost,old\r\nTiger\t500\r\n");
			File.WriteAllText(Path.Combine(folder, "item.xml"), "<item x=\"3\" level=\"7\" cols=\"2\"/>");
			var csv = new CSVReader("cars");
			Assert.Equal(new[] { "name", "cost" }, csv.data[0]);
			Assert.Equal(new[] { "Tiger", "500" }, csv.data[1]);
			// A name with no file behind it leaves data null and does not throw.
			Assert.Null(new CSVReader("missing").data);
			var item = new ItemInfo("item");
			// Attributes missing from the XML, here y and rows, read as 0.
			Assert.Equal((3, 0, 7, 0, 2), (item.x, item.y, item.level, item.rows, item.cols));
		}
		finally
		{
			Engine.ResourcesFolder = saved;
			Directory.Delete(folder, true);
		}
		var xml = new XmlDocument();
		xml.LoadXml("<item rows=\"4\"/>");
		// ItemInfo also accepts an XmlDocument that is already loaded, and the same default of 0
		// applies.
		Assert.Equal((0, 4), (new ItemInfo(xml).x, new ItemInfo(xml).rows));
	}

	[Fact]
	public void XmlNodePathsWalkListsByIndex()
	{
		var leaf = new XMLNode { ["b"] = "found" };
		var list = new XMLNodeList();
		list.Push(new XMLNode());
		list.Push(leaf);
		var root = new XMLNode { ["a"] = list };
		// Path segments are separated by '>', and a numeric segment indexes into an XMLNodeList,
		// so 1 selects the second node pushed.
		Assert.Equal("found", root.GetValue("a>1>b"));
		Assert.Same(leaf, root.GetNode("a>1"));
		Assert.Same(list, root.GetNodeList("a"));
		// A path whose first key is absent gives null instead of throwing.
		Assert.Null(root.GetValue("c>0>b"));
	}
}
