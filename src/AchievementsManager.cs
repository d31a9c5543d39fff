/*
 * Keeps one persistent instance that shows an unlock banner, records the achievement through
 * PlayerProfiler and mirrors it on the achievements panel. Every step is keyed by one index into
 * parallel image and text arrays.
 */
using UnityEngine;

public class AchievementsManager : MonoBehaviour
{
    public static AchievementsManager Instance;
    [SerializeField] private GameObject _achievePrefab;

    [SerializeField] private AchieveBanner _banner;

    [SerializeField] private Sprite[] _achieveImages;
    [SerializeField] private string[] _achieveTexts;
    [SerializeField] private AchievePanel _achievePanel;

    /// <summary>
    /// Set in Start from the image array length, so it stays zero until Start has run. The text
    /// array must be at least this long.
    /// </summary>
    public int AchievesCount { get; private set; }

    private void Awake()
    {
        if (!Instance)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        AchievesCount = _achieveImages.Length;
    }

    public void ShowAchievementBanner(int achieveIndex)
    {
        _banner.Show(_achieveImages[achieveIndex], _achieveTexts[achieveIndex]);
        SetAchieveState(achieveIndex, true);
    }

    public void ShowAchievePanel()
    {
        _achievePanel.Initialize(AchievesCount, _achievePrefab, _achieveImages, _achieveTexts);
    }

    private void SetAchieveState(int achieveIndex, bool state)
    {
        PlayerProfiler.SetAchieve(achieveIndex);
        _achievePanel.SetAchieveState(achieveIndex, state);
    }
}
