/*
 * Case roulette screen. It fills each child CaseItem with a random prize and scrolls the rollers,
 * slowing them down over time. When they stop it waits 1.5 seconds, then asks each item whether it
 * sits over the zero point, and that item calls TakeItemBonus. One key and one case are spent when
 * the roll starts. Disabling the panel mid-roll refunds both. Music is paused while rolling and
 * resumed when the prize is taken.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class OpenCaseScript : MonoBehaviour
{
    public Sprite[] ItemSprites;
    public LocalizationManager.TextItems[] ItemNames;
    public Color[] ItemColors;
    

    [SerializeField]
    private float _startRollingSpeed = 5000;
    [SerializeField]
    private float _speedDecreaseRate = 1000;

    private CaseItem[] _caseItems;
    [SerializeField]
    private Button _startButton;
    [SerializeField]
    private RectTransform _contentMask;
    [SerializeField]
    private RectTransform[] _rouletteRollers;

    private float _maskWidth;
    private float _rollerWidth;

    private int[] _scoreBonus = new int[]{100,500,1000};
    private float _rollingSpeed;
    private bool _isRolling;

    private void Awake()
    {
        _caseItems = GetComponentsInChildren<CaseItem>();
        _maskWidth = _contentMask.rect.width;
        _rollerWidth = _rouletteRollers[0].rect.width;
    }

    /// <summary>
    /// Each cell has a 10% chance to roll a prize id from 5 up to the last sprite, and otherwise a
    /// common id from 0 to 4. An owned id 5 becomes 6 if a spoiler for the equipped car is
    /// available, and otherwise a common id. Id 6 with no spoiler left also becomes common.
    /// </summary>
    private void RandomizeItems()
    {
        const float prizeChance = 0.1f;
        const int prizeStartIndex = 5;
        for (int i = 0; i < _caseItems.Length; i++)
        {
            bool prize = Random.Range(0f, 1f) >= (1 - prizeChance);
            int id = prize ? Random.Range(prizeStartIndex, ItemSprites.Length) : 
                Random.Range(0, prizeStartIndex);
            if (prize)
            {
                if (id == 5 && PlayerProfiler.GetItem(0, id))
                {
                    var spoilerId = PlayerProfiler.GetRandomAvailableSpoiler(PlayerProfiler.GetEquipedItem(0));
                    id = spoilerId >= 0 ? 6 : Random.Range(0, prizeStartIndex);
                }
                else if (id == 6 && PlayerProfiler.GetRandomAvailableSpoiler(PlayerProfiler.GetEquipedItem(0)) == -1)
                {
                    id = Random.Range(0, prizeStartIndex);
                }
            }
			_caseItems[i].Init(id, ItemSprites[id], LocalizationManager.GetText(ItemNames[id]), ItemColors[id], this);
        }
    }

    private void OnEnable()
    {
        RandomizeItems();
        _startButton.interactable = true;
    }

    /// <summary>
    /// Closing during a roll gives back the key and case taken in StartRoulette and resumes the
    /// paused music.
    /// </summary>
    private void OnDisable()
    {
        if (_isRolling)
        {
            PlayerProfiler.KeysCount++;
            PlayerProfiler.CaseCount++;
            if (SoundManager.Instance)
                SoundManager.Instance.MusicSource.UnPause();
        }
        _isRolling = false;
        _startButton.interactable = true;
    }

    /// <summary>
    /// Randomizes the items again, so the prizes on the strip can differ from the ones shown when
    /// the panel opened.
    /// </summary>
    public void StartRoulette()
    {
        if(_isRolling)
            return;

        _startButton.interactable = false;
        RandomizeItems();
        _isRolling = true;
        _rollingSpeed = _startRollingSpeed;

        PlayerProfiler.KeysCount--;
        PlayerProfiler.CaseCount--;

        if (SoundManager.Instance)
        {
            SoundManager.Instance.PlaySound(SoundManager.SoundName.RouletteRoll);
            SoundManager.Instance.MusicSource.Pause();
        }
    }

    private void Update()
    {
        if (!_isRolling)
            return;

        // Moves every roller right at the current speed. With defaults of 5000 and 1000 per
        // second, the roll lasts about 5 seconds and covers about 12500 units.
        for (int i = 0; i < _rouletteRollers.Length; i++)
        {
            var pos = _rouletteRollers[i].anchoredPosition;
            pos.x += _rollingSpeed*Time.deltaTime;
            _rouletteRollers[i].anchoredPosition = pos;
        }

        // A roller past half the mask width jumps to one roller width behind the other one, making
        // a loop. This needs at least two rollers.
        for (int i = 0; i < _rouletteRollers.Length; i++)
        {
            var pos = _rouletteRollers[i].anchoredPosition;
            if (pos.x > _maskWidth / 2)
            {
                var other = i == 0 ? _rouletteRollers[1] : _rouletteRollers[0];
                pos.x = other.anchoredPosition.x - _rollerWidth;
                _rouletteRollers[i].anchoredPosition = pos;
            }
        }

        _rollingSpeed -= _speedDecreaseRate*Time.deltaTime;

        if (_rollingSpeed <= 0)
            OnStop();
    }

    /// <summary>
    /// Rolling stops here, and the prize check runs 1.5 seconds later in PerformStopAction.
    /// </summary>
    private void OnStop()
    {
        _rollingSpeed = 0;
        _isRolling = false;

        Invoke("PerformStopAction", 1.5f);
    }

    /// <summary>
    /// Ids 0 to 2 add the matching _scoreBonus to Score and show the amount. Id 3 adds a key, id 4
    /// adds a case, id 5 grants item 5 of type 0, and id 6 grants a random available spoiler for
    /// the equipped car. Only ids 3 and up are sent to analytics.
    /// </summary>
    public void TakeItemBonus(int itemId)
    {
        if (itemId < 3)
        {
            PlayerProfiler.Score += _scoreBonus[itemId];
            MenuManager.Instance.OnWinItem(ItemSprites[itemId], _scoreBonus[itemId].ToString());
        }
        else
        {
            switch (itemId)
            {
                case 3:
                    PlayerProfiler.KeysCount++;
                    break;
                case 4:
                    PlayerProfiler.CaseCount++;
                    break;
                case 5:
                    PlayerProfiler.SetItem(0, 5);
                    break;
                case 6:
                    var equipedCar = PlayerProfiler.GetEquipedItem(0);
                    var spoilerId = PlayerProfiler.GetRandomAvailableSpoiler(equipedCar);
                    PlayerProfiler.SetSpoilerOwned(equipedCar, spoilerId);
                    PlayerProfiler.NewSpoilerId = spoilerId;
                    break;
            }
            MenuManager.Instance.OnWinItem(ItemSprites[itemId]);

            if (AnalyticManager.Instance)
                AnalyticManager.Instance.CaseOpened(ItemNames[itemId].ToString());
        }

        if (SoundManager.Instance)
        {
            SoundManager.Instance.PlaySound(SoundManager.SoundName.Prize);
            SoundManager.Instance.MusicSource.UnPause();
        }
    }

    /// <summary>
    /// Each CaseItem checks its own position, so any item straddling zero calls TakeItemBonus.
    /// </summary>
    private void PerformStopAction()
    {
        foreach (var caseItem in _caseItems)
        {
            caseItem.OnStop();
        }
    }
}
