/*
 * AI opponent built on the waypoint tracker: it hands each waypoint target to the standard-assets
 * CarAIControl and paces its top speed against the player car. Speed is taken from the player's
 * MaxSpeed at Start and on each reached waypoint, with GameManager.AiSpeedDelta added while the
 * player is ahead. Each frame before finishing, a stuck check respawns the car once it has stayed
 * slow long enough.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

[RequireComponent(typeof(CarAIControl))]
public class BotBehaviour : WaypointsTracker
{
    private CarAIControl _aiControl;
    private CarController _carController;

    [SerializeField]
    private float _stuckTime = 4.0f;
    private bool _isStucked;
    private float _timerStuck;

    protected override void Awake()
    {
        base.Awake();

        _aiControl = GetComponent<CarAIControl>();
        _carController = GetComponent<CarController>();
    }

    protected override void Start()
    {
        base.Start();

        // Start needs GameManager to have spawned the player car already, since it reads
        // PlayerCarInst.
        _aiControl.SetTarget(Target.transform);
        _carController.MaxSpeed = GameManager.Instance.PlayerCarInst.MaxSpeed;

        MinimapScript.Instance.AddAiCar(Trns);
    }

    protected override void Update()
    {
        base.Update();

        if (IsFinished)
        {
            return;
        }

        CheckStuck();
    }

    protected override void OnTargetReached()
    {
        base.OnTargetReached();

        if (IsFinished)
        {
            // After finishing, the AI controller is left without a target to drive to.
            _aiControl.SetTarget(null);
            return;
        }

        _aiControl.SetTarget(Target.transform);

        // A lower RacePosition is further ahead; e.g. player 1st and bot 3rd gives the bot the
        // player's speed plus 20 with the default delta.
        if (GameManager.Instance.PlayerCarInst.RacePosition < RacePosition)
        {
            _carController.MaxSpeed = GameManager.Instance.PlayerCarInst.MaxSpeed +
                                      GameManager.Instance.AiSpeedDelta;
        }
        else
        {
            _carController.MaxSpeed = GameManager.Instance.PlayerCarInst.MaxSpeed;
        }

    }

    private void CheckStuck()
    {
        // Below 2 units per second the countdown starts once; going faster cancels it, and slowing
        // again restarts it from _stuckTime.
        if (Rig.velocity.magnitude < 2.0f)
        {
            if (!_isStucked)
            {
                Stuck();                
            }
        }
        else
        {
            if (_isStucked)
            {
                Unstuck();
            }
        }

        if (!_isStucked)
        {
            return;
        }

        _timerStuck -= Time.deltaTime;

        if (_timerStuck <= 0.0f)
        {
            // Clearing the flag before Respawn lets the next slow spell start a fresh countdown.
            Unstuck();
            Respawn();
        }
    }

    private void Stuck()
    {
        _isStucked = true;
        _timerStuck = _stuckTime;
    }
    
    private void Unstuck()
    {
        _isStucked = false;
    }
}
