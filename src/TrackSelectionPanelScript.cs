/*
 * Track and lap picker. On enable it may show an interstitial and restores the last saved track
 * and lap count; arrow buttons cycle both with wrap-around. Play saves the choice, loads the track
 * scene and reports the lap count. If a promo is still pending, Play hands off to the promo
 * instead, and OnPromoClosed performs the same launch steps.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TrackSelectionPanelScript : MonoBehaviour, IShowPromo
{
    private const int MaxLapsCount = 5;
    private const int MinLapsCount = 1;

    public Image TrackImage;
    public Sprite[] TrackSprites;
    public Text LapsCountText;

    private int _currentLapsCount;
    private int _currentTrack;

    private void OnEnable()
    {
        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowInterstitial();
        }
        _currentTrack = PlayerProfiler.LastTrack;
        _currentLapsCount = PlayerProfiler.LapsCount;
        TrackImage.sprite = TrackSprites[_currentTrack];
        LapsCountText.text = _currentLapsCount.ToString();
    }

    /// <summary>
    /// Passes itself as the IShowPromo callback and returns without saving or loading anything.
    /// </summary>
    public void OnPlay()
    {
        if (PromoManager.Instance && !PromoManager.PromoShown)
        {
            PromoManager.Instance.ShowPromo(this);
            return;
        }

        PlayerProfiler.LastTrack = _currentTrack;
        PlayerProfiler.LapsCount = _currentLapsCount;
        // Only indexes 0-2 map to scenes. LoadScene finishes on a later frame, so the analytics
        // call after it still runs.
        switch (_currentTrack)
        {
            case 0: SceneManager.LoadScene("Track1"); break;
            case 1: SceneManager.LoadScene("Track2"); break;
            case 2: SceneManager.LoadScene("Track3"); break;
        }
        if (AnalyticManager.Instance)
        {
            AnalyticManager.Instance.LapsCountChosen(_currentLapsCount);
        }
    }

    public void OnPromoClosed()
    {
        PlayerProfiler.LastTrack = _currentTrack;
        PlayerProfiler.LapsCount = _currentLapsCount;
        switch (_currentTrack)
        {
            case 0: SceneManager.LoadScene("Track1"); break;
            case 1: SceneManager.LoadScene("Track2"); break;
            case 2: SceneManager.LoadScene("Track3"); break;
        }
        if (AnalyticManager.Instance)
        {
            AnalyticManager.Instance.LapsCountChosen(_currentLapsCount);
        }
    }

    /// <summary>
    /// Expects a step of +1 or -1 and wraps at the ends rather than using modulo: with 3 tracks,
    /// 2+1 becomes 0 and 0-1 becomes 2.
    /// </summary>
    public void NextTrack(int direction)
    {
        _currentTrack += direction;

        if (_currentTrack >= TrackSprites.Length)
        {
            _currentTrack = 0;
        }
        else 
        if (_currentTrack < 0)
        {
            _currentTrack = TrackSprites.Length - 1;
        }
        TrackImage.sprite = TrackSprites[_currentTrack];
    }

    /// <summary>
    /// Wraps within 1-5 the same way: 5+1 gives 1 and 1-1 gives 5.
    /// </summary>
    public void LapCountSelection (int direction)
    {
        _currentLapsCount += direction;

        if (_currentLapsCount > MaxLapsCount)
        {
            _currentLapsCount = MinLapsCount;
        }
        else
        if (_currentLapsCount < MinLapsCount)
        {
            _currentLapsCount = MaxLapsCount;
        }
        LapsCountText.text = _currentLapsCount.ToString();
    }

}
