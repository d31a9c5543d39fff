/*
 * Player-driven racer built on WaypointsTracker. It hooks up the car controller and cameras on
 * wake, reports speed to GameMenu every 0.2 s and totals distance for the profile. It also turns
 * reached waypoints into score and lap labels, and respawns the car when it stays slow or faces
 * away from its target for too long. All per-frame work stops once GameMenu.IsEnd is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerCar : WaypointsTracker
{
	[SerializeField] private float _stuckTime = 2.0f;

	private RCCCarControllerV2 _carController;

	private RCCCarCamera _cam;

	private Camera _mainCam;
	private Camera _carCam;
	private bool _isCockpitCam;

	private List<AudioSource> _carAudio = new List<AudioSource>();

	private float _speedTime = 0.2f;
	/// <summary>
	/// Starts at 2, so the first speed report waits two seconds; after that the timer reloads from
	/// _speedTime.
	/// </summary>
	private float _speedTimer = 2.0f;

	private float _runDistance;

	private bool _isStucked;
	private float _timerStuck;

	public float MaxSpeed
	{
		get
		{
			return _carController.maxspeed;
		}
	}

	protected override void Awake()
	{
		base.Awake();
		_carController = GetComponent<RCCCarControllerV2>();
		_cam = Camera.main.GetComponent<RCCCarCamera>();
		_mainCam = Camera.main;
		_carCam = GetComponentInChildren<Camera>();
		_cam.playerCar = transform;

		if(ControlsManager.ControlTypeValue == 0)
		{
			_carController.useAccelerometerForSteer = true;
		}

        if (Application.isEditor)
        {
            _carController.mobileController = false;
        }
	}

	protected override void Start()
	{
		base.Start();
		_carAudio.AddRange(GetComponentsInChildren<AudioSource>());
		InputManager.SetAxis(Axis.Vertical, 1.0f);
		MinimapScript.Instance.SetPlayerCar(Trns);
	}

	public void SetCarSounds(bool enable)
	{
		foreach (AudioSource snd in _carAudio)
		{
			snd.enabled = enable;
		}
	}

	protected override void Update()
	{
		if (GameMenu.IsEnd)
		{
			return;
		}

		base.Update();

		_speedTimer -= Time.deltaTime;

		if(_speedTimer <= 0.0f)
		{
			_speedTimer = _speedTime;
			GameMenu.Instance.SetSpeed((int)_carController.speed);
		}

		// Speed times frame seconds, divided by 3600; at speed 72 over a 0.5 s frame this adds
		// 0.01.
		float distPart = (_carController.speed * Time.deltaTime) / 3600.0f;
		_runDistance += distPart;
	}

	private void FixedUpdate()
	{
		if (GameMenu.IsEnd)
		{
			return;
		}

		CheckStuck();
	}

	protected override void OnTargetReached()
	{
		// The lap number is read before the base call so that a lap rollover shows up when it is
		// compared afterwards.
		int lastLap = LapNumber;
		base.OnTargetReached();

		if(IsFinished)
		{
			OnFinish();
			return;
		}

		if(lastLap < LapNumber)
		{
			GameManager.Instance.ShowLapLabel();
		}

		GameManager.Instance.AddScore(1);
	}

	public void ChangeCamera()
	{
		if(_isCockpitCam)
		{
			_isCockpitCam = false;
			_carCam.enabled = false;
			_mainCam.enabled = true;
		}
		else
		{
			_isCockpitCam = true;
			_carCam.enabled = true;
			_mainCam.enabled = false;
		}
	}

	private void OnFinish()
	{
		// The total is truncated when added, so any fraction below one whole unit per race is
		// dropped.
		PlayerProfiler.RunDistance += (int)_runDistance;

		_carController.canControl = false;
		GameManager.Instance.OnEnd();
	}

	private void CheckStuck()
	{
		// Counts as stuck when slower than 2 or turned more than 90 degrees from the target
		// waypoint. The countdown restarts only when the car enters the stuck state, not on every
		// frame.
		if((Rig.velocity.magnitude < 2.0f) || (Quaternion.Angle(TargetTrns.rotation, Trns.rotation) > 90.0f))
		{
			if(!_isStucked)
			{
				Stuck();
			}
		}
		else
		{
			if(_isStucked)
			{
				Unstuck();
			}
		}

		if(_isStucked)
		{
			_timerStuck -= Time.fixedDeltaTime;

			if(_timerStuck <= 0.0f)
			{
				Unstuck();
				Respawn();
			}
		}
	}

	private void Stuck()
	{
		_isStucked = true;
		_timerStuck = _stuckTime;

		if (Quaternion.Angle(TargetTrns.rotation, Trns.rotation) > 90.0f)
		{
			GameMenu.Instance.ShowWrongWayLabel(true);
		}
	}

	private void Unstuck()
	{
		_isStucked = false;
		GameMenu.Instance.ShowWrongWayLabel(false);
	}
}
