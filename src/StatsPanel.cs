/*
 * Player stats panel that fills level, progress, name, score, race count, distance and case count
 * from PlayerProfiler each time it is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatsPanel : MonoBehaviour
{
	public CustomSlider LevelProgressSlider;
	public Text LevelText;
	public Text PlayerNameText;
	public Text ScoreText;
    public Text RaceText;
    public Text RunText;
    public Text CasesButtonText;

    private void OnEnable()
    {
        Reset();
    }

    /// <summary>
    /// Each press of the A key adds one key and one case.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            PlayerProfiler.KeysCount++;
            PlayerProfiler.CaseCount ++;
        }
    }

    public void Reset()
	{
		LevelProgressSlider.SetValue(PlayerProfiler.CurrentLevelProgress);
		LevelText.text = PlayerProfiler.CurrentLevel.ToString();
		PlayerNameText.text = PlayerProfiler.PlayerName;
		ScoreText.text = PlayerProfiler.Score.ToString();
		RaceText.text = PlayerProfiler.RaceCount.ToString();
		RunText.text = PlayerProfiler.RunDistance + " KM";
        // The case count is not refreshed again after the A key in Update, so the button text
        // shows the value from the last Reset.
        CasesButtonText.text = string.Format("{0} ({1})", LocalizationManager.GetText(LocalizationManager.TextItems.Cases),
            PlayerProfiler.CaseCount);
	}
}
