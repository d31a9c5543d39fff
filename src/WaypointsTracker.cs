/*
 * Follows one racer through the waypoints. It registers with TrackManager in Awake, takes its
 * first target in Start, and moves to the next target when its trigger touches the current one. A
 * lap is counted each time waypoint 0 is reached. Every frame this state becomes one Progress
 * number, and Respawn returns the body to the last reached waypoint.
 */
using UnityEngine;

public class WaypointsTracker : MonoBehaviour
{
	protected WaypointScript Target;
	protected Transform Trns;
	protected Transform TargetTrns;
	protected Vector3 LastWpPosition;
	public WaypointScript CurrentTarget { get { return Target; } }

    public int LapNumber { get; private set; }

	private int _lastWpIndex = -1;
	private float _totalProgress;

	public float Progress { get { return _totalProgress; } }

	public int RacePosition;

	protected Rigidbody Rig;
	protected bool IsFinished;

	protected virtual void Awake()
	{
		TrackManager.Instance.AddTracker(this);
		Rig = GetComponent<Rigidbody>();
	}

	protected virtual void Start()
	{
		Target = TrackManager.Instance.GetStartWaypoint();
		Trns = transform;
		TargetTrns = Target.transform;
		LastWpPosition = Trns.position;
	}

	protected virtual void Update()
	{
		CalculateProgress();
	}

	public virtual void Respawn()
	{
		// The body is kinematic while it is moved, so physics does not act on it mid-teleport. It
		// lands one unit above the last reached waypoint, or above its start position, facing the
		// current target.
		Rig.isKinematic = true;
		Vector3 respPos = LastWpPosition;
		respPos.y += 1;
		Trns.position = respPos;
		Trns.LookAt(TargetTrns);
		Rig.isKinematic = false;
	}

	private bool CheckRespawnPosition(Vector3 respPos)
	{
		respPos.y = 5f;
		var props = Physics.SphereCastAll(respPos, 3f, Vector3.down);

		foreach (RaycastHit hit in props)
		{
            if (hit.collider.gameObject.layer == 8)
                return false;
        }

        return true;
    }

	protected virtual void CalculateProgress()
	{
		float maxDst = Vector3.Distance(Trns.position, TargetTrns.position);
		// Before any waypoint is reached, the distance becomes a value below 1 that grows as the
		// racer nears: 37.8 units gives 0.026, 4 units 0.2.
		if (_lastWpIndex == -1)
		{
			_totalProgress = 1f / (1f + maxDst);
			return;
		}

        float startDst = Vector3.Distance(TargetTrns.position, LastWpPosition);
        // The lap weighs 1000000, the waypoint index 1000, and the covered share of the current
        // leg up to 1000. Lap 1, waypoint 5, a leg of 40 with 10 left gives 1005750.
        float progress = Mathf.Round(((startDst - maxDst) / startDst) * 1000f);
        int wpProgress = _lastWpIndex * 1000;
        int lapProgress = LapNumber * 1000000;
        _totalProgress = lapProgress + wpProgress + progress;
    }

	protected virtual void OnTargetReached()
	{
		_lastWpIndex = Target.Index;
		LastWpPosition = TargetTrns.position;
		if (_lastWpIndex == 0)
		{
			LapNumber++;
			CheckFinish();
		}
		Target = TrackManager.Instance.GetNextWaypoint(this);
		TargetTrns = Target.transform;
	}

	protected virtual void OnTriggerEnter(Collider coll)
	{
		if (IsFinished)
			return;
		
		if (coll.CompareTag("Waypoint"))
		{
			WaypointScript wp = coll.GetComponent<WaypointScript>();
			if (wp != Target)
				return;
			
			OnTargetReached();
		}
	}

	protected virtual void CheckFinish()
	{
		if (LapNumber > GameManager.Instance.MaxLapsCount)
			IsFinished = true;
	}
}
