/*
 * Waypoints register with TrackManager and read their race index from their own name. Two editor
 * menu commands renumber or reverse the waypoint siblings under the shared parent.
 */
using System.Collections.Generic;
using UnityEngine;

public class WaypointScript : MonoBehaviour
{
	private int _index;
	public int Index { get { return _index; } }

	private void Awake()
	{
		TrackManager.Instance.AddWaypoint(this);
		// "Waypoint 12" yields " 12", which parses to 12. A name with no space or no number makes
		// this throw.
		_index = System.Convert.ToInt16(name.Substring(name.IndexOf(" ")));
	}

	private void OnDestroy()
	{
		TrackManager.Instance.ResetList();
	}

	[ContextMenu("Reset waypoints")]
	private void ResetWaypoints()
	{
		Transform root = transform.parent;
		int childCount = root.childCount;
		for (int i = 0; i < childCount; i++)
		{
			GameObject child = root.GetChild(i).gameObject;
			WaypointScript wpScript = child.GetComponent<WaypointScript>();
			// Stops at the first child without a WaypointScript, so earlier children keep their
			// new names.
			if (!wpScript)
			{
				Debug.LogError("Child of Waypoints root is not waypoint.");
				return;
			}
			child.name = "Waypoint " + i;
		}
	}

	[ContextMenu("Reverse order")]
	private void ReverseWaypointsOrder()
	{
		Transform root = transform.parent;
		int childCount = root.childCount;
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < childCount; i++)
		{
			Transform child = root.GetChild(i);
			WaypointScript wpScript = child.GetComponent<WaypointScript>();
			if (!wpScript)
			{
				Debug.LogError("Child of Waypoints root is not waypoint.");
				return;
			}
			list.Add(child);
		}

		// Children are collected first because moving one shifts the others' indices. For A, B, C
		// the moves give C, B, A.
		for (int i = 0; i < childCount; i++)
		{
			list[i].SetSiblingIndex(childCount - 1 - i);
		}
	}
}
