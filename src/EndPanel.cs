/*
 * Post-race results panel. ShowEndPanel writes the new case, score and experience to
 * PlayerProfiler right away. It then works out how many level-bars the gain is worth, for the
 * animation only. SwitchState moves through Start, Level, Score and End. Update animates the level
 * bar during Level and counts the score during Score. Level and Score switch on only after a
 * one-second Invoke delay. Only the Score animation moves to End by itself. Leaving Start or Level
 * needs an outside SwitchState call.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndPanel : MonoBehaviour,IShowPromo
{
    private enum States
    {
        Start,
        Level,
        Score,
        End
    }

    private const float ProgressAnimTime = 1.0f;
    private const float ScoreAnimTime = 1.46f;

    [SerializeField]
    private CustomSlider _levelProgressSlider;
    [SerializeField]
    private Text _levelText;
    [SerializeField]
    private Text _gainedScoreText;
    [SerializeField]
    private Text _endLabel;
    [SerializeField]
    private Text _scoreText;
    [SerializeField]
    private Text _positionText;
    [SerializeField]
    private GameObject _newCasePanel;
    [SerializeField]
    private GameObject _levelPanel;
    [SerializeField]
    private GameObject _resultPanel;

    private int _scoreToAdd;
    private float _scoreCounter;

    private float _progressToAdd;
    private bool _isScoreGained;
    private float _progressAnimTimer;
    private float _scoreAnimTimer;
    private States _state;
    private States _nextState;

    public void ShowEndPanel(int score,string positionText)
    {
        _scoreToAdd = score;
        gameObject.SetActive(true);
        PlayerProfiler.CaseCount++;
        _levelText.text = PlayerProfiler.CurrentLevel.ToString();
        // The slider starts from the progress read before Exp is raised further down, so the bar
        // animates from the old level's position.
        var progress = PlayerProfiler.CurrentLevelProgress;
        _levelProgressSlider.SetValue(progress);
        _gainedScoreText.text = "+" + score;
        _scoreText.text = PlayerProfiler.Score.ToString();
        _scoreCounter = PlayerProfiler.Score;
        PlayerProfiler.Score += _scoreToAdd;
        _progressToAdd = 0f;
        var level = PlayerProfiler.CurrentLevel;
        var scoreToRemove = _scoreToAdd;

        // Converts the score into level fractions, starting with what the current level still
        // needs. Example: each level needs 1000, current exp is 800, and the score is 500. The
        // first pass needs 200, leaving 300, and adds 0.2. The second pass reaches -700, adds
        // (−700+1000)/1000 = 0.3, and stops, for a total of 0.5.
        while (true)
        {
            var expByLvl = PlayerProfiler.GetExpByLvl(level) - (level == PlayerProfiler.CurrentLevel ? PlayerProfiler.CurrentLevelExp : 0);
            scoreToRemove -= expByLvl;
            if (scoreToRemove <= 0)
            {
                _progressToAdd += (float)(scoreToRemove + expByLvl) / PlayerProfiler.GetExpByLvl(level);
                break;
            }
            _progressToAdd += (float) expByLvl/PlayerProfiler.GetExpByLvl(level);
            level++;
        }
        _scoreAnimTimer = ScoreAnimTime;
        _progressAnimTimer = ProgressAnimTime;
        PlayerProfiler.Exp += _scoreToAdd;
        _positionText.text = positionText;
        _endLabel.text = LocalizationManager.GetText(LocalizationManager.TextItems.Finish);
        SwitchState((int)States.Start);
    }

    /// <summary>
    /// Only Level and Score animate here. In Start and End the panel sits idle.
    /// </summary>
    private void Update()
    {
        switch (_state)
        {
            case States.Level:
                _progressAnimTimer -= Time.deltaTime;
                // When the timer runs out, the bar and level number snap to the profile's real
                // values. This covers any rounding gap between the animation and the data.
                if (_progressAnimTimer <= 0)
                {
                    _progressAnimTimer = 0;
                    _levelProgressSlider.SetValue(PlayerProfiler.CurrentLevelProgress);
                    _levelText.text = PlayerProfiler.CurrentLevel.ToString();
                }
                else
                {
                    // Each frame adds progressToAdd spread over ProgressAnimTime. Every wrap of
                    // the slider past full raises the shown level by one and plays the level-up
                    // sound.
                    if (_levelProgressSlider.IncreaseValue((Time.deltaTime * _progressToAdd / ProgressAnimTime)))
                    {
                        var level = int.Parse(_levelText.text);
                        _levelText.text = (level + 1).ToString();
                        if(SoundManager.Instance)
                          SoundManager.Instance.PlaySound(SoundManager.SoundName.LevelUp);
                    }
                }
                break;
            case States.Score:
                _scoreAnimTimer -= Time.deltaTime;
                if (_scoreAnimTimer <= 0)
                {
                    _scoreAnimTimer = 0;
                    SwitchState((int)States.End);
                    _scoreText.text = PlayerProfiler.Score.ToString();
                }
                else
                {
                    // Counts up from the old score so that about scoreToAdd is added over
                    // ScoreAnimTime. When the timer runs out, the final Score is written exactly.
                    _scoreCounter += (_scoreToAdd*Time.deltaTime/ScoreAnimTime);
                    _scoreText.text = ((int)_scoreCounter).ToString();
                }
                break;
        }
    }

    /// <summary>
    /// Called by Invoke, so the Level or Score animation and its sound start one second after the
    /// panel for that state appears.
    /// </summary>
    private void ToNextState()
    {
        _state = _nextState;
        if (_state == States.Score && SoundManager.Instance)
            SoundManager.Instance.PlaySound(SoundManager.SoundName.ScoreCounting);
    }

    /// <summary>
    /// Takes an int so it can be called with a numeric state. Start takes effect at once, while
    /// Level and Score wait for ToNextState.
    /// </summary>
    public void SwitchState(int state)
    {
        var newState = (States) state;
        switch (newState)
        {
            case States.Start:
                _newCasePanel.SetActive(true);
                _state = newState;
                if (SoundManager.Instance)
                    SoundManager.Instance.PlaySound(SoundManager.SoundName.Prize);
                break;
            case States.Level:
                _newCasePanel.SetActive(false);
                _levelPanel.SetActive(true);
                _nextState = States.Level;
                Invoke("ToNextState", ProgressAnimTime);
                break;
            case States.Score:
                _levelPanel.SetActive(false);
                _resultPanel.SetActive(true);
                _nextState = States.Score;
                Invoke("ToNextState", ProgressAnimTime);
                break;
            case States.End:
                _state = States.End;
                // The promo is shown at most once per PromoManager.PromoShown flag, and only for
                // gains of 300 or more.
                if (_scoreToAdd >= 300 && PromoManager.Instance && !PromoManager.PromoShown)
                {
                    PromoManager.Instance.ShowPromo(this);
                    PromoManager.PromoShown = true;
                }
                break;
        }
    }

    public void OnPromoClosed()
    {
        
    }
}
