/*
 * Runs one race scene. Awake picks and activates a random track preset and reads the lap count;
 * Start wires the respawn and camera buttons, spawns the player's equipped car and four random AI
 * cars on free start positions, and reports the start. Each frame until GameMenu.IsEnd it has
 * TrackManager recompute positions and refreshes the lap and position labels. OnEnd scales the
 * collected score by finishing place and passes it to GameMenu.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    /// <summary>
    /// With the player this makes five cars, which OnEnd's multiplier and GetPositionText rely on.
    /// </summary>
    public const int OpponentsCount = 4;

    public int TrackIndex { get; private set; }
    public int MaxLapsCount { get; private set; }

    public PlayerCar PlayerCarInst
    {
        get { return _playerCarScript; }
    }  

    public Button RespawnButton;
    public Button CamButton;

    /// <summary>
    /// Extra top speed given to an AI car while the player is ahead of it.
    /// </summary>
    public float AiSpeedDelta = 20.0f;
    public float TrackWidth = 16.5f;

    public Text LapsTitle;
    public Text PositionTitle;
    public GameObject LapLabel;
    public Text LapNumberText;

    [SerializeField]
    private GameObject[] _carAIPrefabs;
    [SerializeField]
    private GameObject[] _carPlayerPrefabs;
    [SerializeField]
    private GameObject[] _trackPresets;

    private GameObject _playerCar;
    private PlayerCar _playerCarScript;

    private int _currentScore;

    private void Awake()
    {
        Instance = this;

        // The int Random.Range excludes its upper bound, so any preset index can come up.
        TrackIndex = UnityEngine.Random.Range(0, _trackPresets.Length);
        _trackPresets[TrackIndex].SetActive(true);

        MaxLapsCount = PlayerProfiler.LapsCount;

        Palette.ClearRandomColorsList();
    }

    private void Start()
    {
        RespawnButton.onClick.AddListener(RespawnPlayerCar);
        CamButton.onClick.AddListener(ChangeCamera);

        SetCars();

        if (AnalyticManager.Instance)
        {
            AnalyticManager.Instance.OnStart();
        }
    }

    public void OnPause(bool pause = true)
    {
        _playerCarScript.SetCarSounds(!pause);
    }

    public void AddScore(int score)
    {
        _currentScore += score;
    }

    public void OnEnd()
    {
        int playerPosition = _playerCarScript.RacePosition;

        // 1st place multiplies by 5 down to 5th by 1; e.g. 120 points in 2nd become 480.
        int multiplier = 6 - playerPosition;

        _currentScore *= multiplier;

        GameMenu.Instance.OnEnd(_currentScore, playerPosition);
        // No null check here, so an AnalyticManager must exist when the race ends.
        AnalyticManager.Instance.OnFinish(playerPosition);
    }

    private void Update()
    {
        if (GameMenu.IsEnd)
        {
            return;
        }

        TrackManager.Instance.CalculatePositions();

        UpdateUI();
    }

    private void UpdateUI()
    {
        LapsTitle.text = GetLapText();
        PositionTitle.text = GetPositionText();
    }

    public string GetLapText()
    {
        return _playerCarScript.LapNumber + "/" + MaxLapsCount;
    }

    public string GetPositionText()
    {
        // e.g. "2/5" for second of five cars.
        return _playerCarScript.RacePosition + "/" + (OpponentsCount + 1);
    }

    public void ShowLapLabel()
    {
        LapLabel.SetActive(true);
        LapNumberText.text = GetLapText();

        // Invoke finds the method by name, so renaming HideLapTitle stops the label from hiding.
        Invoke("HideLapTitle", 2.0f);

        // The smoke turns red when the label shows the final lap number.
        if (_playerCarScript.LapNumber == MaxLapsCount)
        {
            FinishSmokeScript.Instance.OnLastLap();
        }
    }

    private void HideLapTitle()
    {
        LapLabel.SetActive(false);
    }

    private void ChangeCamera()
    {
        if (GameMenu.IsEnd)
        {
            return;
        }

        _playerCarScript.ChangeCamera();
        AnalyticManager.Instance.CamChanged();
    }

    private void RespawnPlayerCar()
    {
        if (GameMenu.IsEnd)
        {
            return;
        }

        _playerCarScript.Respawn();
        AnalyticManager.Instance.OnRescueClick();
    }

    public void OnNitro(bool nitro)
    {
    }

    private void SetCars()
    {
        // The equipped car index is used against _carPlayerPrefabs without a range check.
        _playerCar = Instantiate(_carPlayerPrefabs[PlayerProfiler.GetEquipedItem(0)]);
        _playerCarScript = _playerCar.GetComponent<PlayerCar>();

        Transform trns = TrackManager.Instance.GetEmptyStartPosition();

        _playerCar.transform.position = trns.position;
        _playerCar.transform.rotation = trns.rotation;

        for (int i = 0; i < OpponentsCount; i++)
        {
            GameObject newCar = Instantiate(_carAIPrefabs[UnityEngine.Random.Range(0, _carAIPrefabs.Length)]);

            Transform trnsCurr = TrackManager.Instance.GetEmptyStartPosition();

            // Transform's bool conversion: with no free start slot the error is logged and the car
            // stays where Instantiate put it.
            if (trnsCurr == false)
            {
                Debug.LogError("No empty start positions.");
                continue;
            }

            newCar.transform.position = trnsCurr.position;
            newCar.transform.rotation = trnsCurr.rotation;
        }
    }
}
