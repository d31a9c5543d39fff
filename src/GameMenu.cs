/*
 * Runs the in-race menu, where Escape pauses, resumes or leaves depending on state. Pausing shows
 * an interstitial, pauses audio, saves and zeroes the time scale and notifies GameManager, and
 * resuming restores all of these. OnEnd is guarded by the static IsEnd flag. It waits endDelay
 * seconds, then offers a rewarded video that doubles the score. Closing that offer shows the end
 * panel, and also an interstitial if no video was watched.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameMenu : MonoBehaviour, IShowVideo
{
	public static GameMenu Instance;
	public GameObject gamePanel;
	public GameObject pausePanel;
	public GameObject loadingPanel;

	public bool debug;

	public float endDelay = 3;
	/// <summary>
	/// Static, so a repeated end call during the same race is ignored; Start resets it for each new
	/// scene.
	/// </summary>
	public static bool IsEnd;

	public State state;

	//pause panel
	public Text PauseLapText;

	public Text PausePositionText;

	public EndPanel EndPanel;
	public RewardedAdPanelScript VideoAdPanel;
	public GameObject WrongWayLabel;
	public Text SpeedometrText;

	private int _scores;
	private int _position;
	private bool _videoShown;

	private float _tScale = 1;

	private bool isLastLevel
	{
		get { return false; }
	}

	private void Awake()
	{
		Instance = this;
	}

	private void Start()
	{
		if (SoundManager.Instance)
		{
			SoundManager.Instance.SetMusicClip(SoundManager.Instance.Gameclip);
		}
		// Reset here because static fields keep their value across scene loads.
		IsEnd = false;
		Time.timeScale = 1;
	}

	public void ShowWrongWayLabel(bool show)
	{
		WrongWayLabel.SetActive(show);
	}

	public void SetSpeed(int speed)
	{
		SpeedometrText.text = string.Format("{0} km/h", speed);
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Loading has no case, so Escape does nothing while a scene loads.
			switch (state)
			{
				case State.Pause:
					OnBack();
					break;

				case State.Normal:
					OnPause();
					break;

				case State.Complete:
					OnMenu();
					break;
			}
		}
	}

	public void OnPause()
	{
		if (AdsManager.Instance)
		{
			AdsManager.Instance.ShowInterstitial();
		}
		if (SoundManager.Instance)
		{
			SoundManager.Instance.PauseAllAudio();
		}

		// Read before zeroing; saving it afterwards would store 0, and OnBack would then leave the
		// game stopped.
		_tScale = Time.timeScale;
		Time.timeScale = 0;
		gamePanel.SetActive(false);
		pausePanel.SetActive(true);

		state = State.Pause;
		
		PauseLapText.text = GameManager.Instance.GetLapText();
		PausePositionText.text = GameManager.Instance.GetPositionText();

		GameManager.Instance.OnPause(true);
		AnalyticManager.Instance.Pause();
	}

	public void OnBack()
	{
		if (SoundManager.Instance)
		{
			SoundManager.Instance.ResumePausedAudio();
		}
		Time.timeScale = _tScale;
		gamePanel.SetActive(true);
		pausePanel.SetActive(false);

		state = State.Normal;
		GameManager.Instance.OnPause(false);
	}

	public void OnRestart()
	{
		if (SoundManager.Instance)
		{
			SoundManager.Instance.ResumePausedAudio();
		}
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}

	public void OnNextLevel()
	{
		state = State.Loading;
		pausePanel.SetActive(false);
		loadingPanel.SetActive(true);
		PlayerProfiler.ShowStats = true;
		SceneManager.LoadScene("Menu");
	}

	public void OnShop()
	{
		state = State.Loading;
		pausePanel.SetActive(false);
		loadingPanel.SetActive(true);
		PlayerProfiler.ShowShop = true;
		SceneManager.LoadScene("Menu");
	}

	public void OnMenu()
	{
		state = State.Loading;
		pausePanel.SetActive(false);
		loadingPanel.SetActive(true);
		SceneManager.LoadScene("Menu");
	}

	public void OnEnd(int scores, int position)
	{
		// Either flag blocks repeat calls, so the scores and RaceCount are taken only once per
		// race.
		if (state == State.Complete || IsEnd)
			return;

		IsEnd = true;
		// The coroutine first yields on WaitForSeconds, so _scores and _position are assigned
		// below before it reads them.
		StartCoroutine(WaitForEndGame());
		_scores = scores;
		_position = position;

		PlayerProfiler.RaceCount++;
	}

	private IEnumerator WaitForEndGame()
	{
		// WaitForSeconds uses scaled time, so pausing during this wait delays the end screen.
		yield return new WaitForSeconds(endDelay);
		state = State.Complete;
		gamePanel.SetActive(false);
		pausePanel.SetActive(false);

		VideoAdPanel.ShowPanel(RewardPanelTypes.FinishDoublePoints, this, _scores);

		if (SoundManager.Instance)

		{
			SoundManager.Instance.PauseAllAudio();
		}
	}

	public void IncreaseScoreByAd()
	{
		_videoShown = true;
		// Example: a 1200-point finish becomes 2400 before the end panel shows it.
		_scores = _scores * 2;
	}

	public void OnRewardedPanelClosed()
	{
		// Shows the finishing position out of 5, so third place reads "3/5".
		EndPanel.ShowEndPanel(_scores, string.Format("{0}/5", _position));
		// Players who watched the rewarded video skip the follow-up interstitial.
		if (_videoShown)
		{
			return;
		}
		if (AdsManager.Instance)
		{
			AdsManager.Instance.ShowInterstitial();
		}
	}

	public enum State
	{
		Normal,
		Pause,
		Complete,
		Loading
	}
}
