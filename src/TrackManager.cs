/*
 * Race bookkeeping for the current track. Waypoints, start slots and car trackers are registered
 * through the Add methods; cars then claim start slots, follow waypoints by index and are ranked
 * by progress. The singleton is a plain static object, so it outlives scene loads, and ResetList
 * must clear it before a new track registers anything.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class TrackManager
{
    private static TrackManager _instance;

    private List<WaypointScript> _waypointsArray = new List<WaypointScript>();
    private List<StartPositionScript> _startPositionsArray = new List<StartPositionScript>();
    /// <summary>
    /// Runs parallel to _startPositionsArray; true marks a slot already handed out.
    /// </summary>
    private List<bool> _startPositionsBool = new List<bool>();
    private List<WaypointsTracker> _trackers = new List<WaypointsTracker>();


    private TrackManager() { }

    public static TrackManager Instance
    {
        get {
            if (_instance == null)
            {
                _instance = new TrackManager();
            }
            return _instance;
        }
    }

    public void ResetList()
    {
        _waypointsArray.Clear();
        _startPositionsArray.Clear();
        _startPositionsBool.Clear();
        _trackers.Clear();
    }

    public void AddTracker(WaypointsTracker tracker)
    {
        if (_trackers.Contains(tracker)) return;

        _trackers.Add(tracker);
    }

    /// <summary>
    /// Rank 1 goes to the highest Progress. OrderByDescending is stable, so tied trackers keep
    /// their registration order.
    /// </summary>
    public void CalculatePositions()
    {
        var trackersArray = _trackers.OrderByDescending(t => t.Progress).ToArray();

        for (int i = 0; i < trackersArray.Length; i++)
        {
            trackersArray[i].RacePosition = i + 1;
        }
    }

    public void AddStartPosition(StartPositionScript pos)
    {
        if (_startPositionsArray.Contains(pos)) return;

        _startPositionsArray.Add(pos);
        _startPositionsBool.Add(false);
    }

    /// <summary>
    /// Hands out the first free slot in registration order and marks it taken. Returns null once
    /// all slots are taken, and only ResetList frees them.
    /// </summary>
    public Transform GetEmptyStartPosition()
    {
        var index = _startPositionsBool.IndexOf(false);
        if (index < 0) return null;
        _startPositionsBool[index] = true;
        return _startPositionsArray[index].transform;
    }

    public void AddWaypoint(WaypointScript wp)
    {
        if (_waypointsArray.Contains(wp)) return;

        _waypointsArray.Add(wp);
    }

    public WaypointScript GetStartWaypoint()
    {       
        if (!_waypointsArray.Any())
        {
            Debug.LogError("Waypoints array is empty.");
            return null;
        }

        return _waypointsArray.Find(wp => wp.Index == 0);        
    }

    public WaypointScript GetNextWaypoint(WaypointsTracker tracker)
    {
        if (!_waypointsArray.Any())
        {
            Debug.LogError("Waypoints list is empty.");
            return null;
        }

        // Indexes are expected to run from 0 to Count-1: with 10 waypoints, a tracker at 9 gets
        // 10, which wraps to 0. If no waypoint has the index, Find returns null.
        var nextWpInd = tracker.CurrentTarget.Index + 1;

        if (nextWpInd >= _waypointsArray.Count) nextWpInd = 0;

        return _waypointsArray.Find(wp => wp.Index == nextWpInd);
    }
}
