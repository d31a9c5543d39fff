/*
 * Drives the main menu panels with a small state machine. Start opens track selection or the main
 * panel depending on PlayerProfiler.LoadLevels and makes sure the menu music is playing. It also
 * hides the Vk button unless the system language is Russian and the network is reachable. The
 * buttons switch panels or load the Shop scene, and Play and Tuning fall back to the shop when no
 * car is equipped. Escape steps back from settings or track selection to the menu, and quits from
 * the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
	public GameObject MainPanel;
	public GameObject TrackSelectionPanel;
	public GameObject SettingsPanel;
	public GameObject LoadingPanel;
	public GameObject ShopMenu;

	public GameObject VkButton;
	public GameObject VkPanel;

	public static MainMenu Instance;
	private State _state;

	private void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	private void Start()
	{
		Loading();
		if (SoundManager.Instance)
		{
			// Restarts the music only when a different clip is set or nothing is playing, so a
			// menu track that is already playing continues uninterrupted.
			if (SoundManager.Instance.MusicSource.clip != SoundManager.Instance.MenuClip ||
				!SoundManager.Instance.MusicSource.isPlaying)
			{
				SoundManager.Instance.SetMusicClip(SoundManager.Instance.MenuClip);
				SoundManager.Instance.MusicSource.Play();
			}
		}

		if (Application.systemLanguage != SystemLanguage.Russian || Application.internetReachability == NetworkReachability.NotReachable)
		{
			VkButton.SetActive(false);
		}
	}

	// Update is called once per frame
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			BackButton();
		}
	}

	private void Loading()
	{
		// Keeps the screen awake and resets the time scale, because leaving a paused race through
		// the menu button does not restore it from 0.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Time.timeScale = 1;

		if (PlayerProfiler.LoadLevels)
		{
			MainPanel.SetActive(false);
			SettingsPanel.SetActive(false);
			TrackSelectionPanel.SetActive(true);
			_state = State.TrackSelection;
			// The one-shot flag is cleared so that the next visit opens on the main panel.
			PlayerProfiler.LoadLevels = false;
		}
		else
		{
			// _state keeps its default, Menu, the enum's first value.
			MainPanel.SetActive(true);
			SettingsPanel.SetActive(false);
			TrackSelectionPanel.SetActive(false);
		}
	}

	public void PlayButton()
	{
		// Without an equipped car, the player is sent to the shop instead of track selection.
		if (!PlayerProfiler.IsCarEquiped)
		{
			SceneManager.LoadScene("Shop");
			return;
		}
		LevelsButton();
	}

	public void TuningButton()
	{
		if (!PlayerProfiler.IsCarEquiped)
		{
			SceneManager.LoadScene("Shop");
			return;
		}
		PlayerProfiler.ShowTuning = true;
		SceneManager.LoadScene("Shop");
	}

	public void LoadLevel(int id)
	{
		_state = State.Loading;
		LoadingPanel.SetActive(true);
		MainPanel.SetActive(false);
		LevelsInfo.LoadLevel(id);
	}

	public void OnVkButton()
	{
		if (PlayerProfiler.IsVkSubscribed)
		{
			Application.OpenURL("http://vk.example/club000000");
		}
		else
		{
			VkPanel.SetActive(true);
			MainPanel.SetActive(false);
			AnalyticManager.Instance.VkClick();
		}
	}

	public void ShopButton()
	{
		SceneManager.LoadScene("Shop");
	}

	public void LevelsButton()
	{
		_state = State.TrackSelection;
		MainPanel.SetActive(false);
		TrackSelectionPanel.SetActive(true);
	}

	public void SettingsButton()
	{
		if (AdsManager.Instance)
		{
			AdsManager.Instance.ShowInterstitial();
		}
		MainPanel.SetActive(false);
		SettingsPanel.SetActive(true);
		_state = State.Settings;
		AnalyticManager.Instance.SettingsClick();
	}

	public void ExitButton()
	{
		Application.Quit();
	}

	public void BackButton()
	{
		// Loading and Shop have no case, so Escape is ignored in those states.
		switch (_state)
		{
			case State.Menu:
				ExitButton();
				break;

			case State.TrackSelection:
				_state = State.Menu;
				MainPanel.SetActive(true);
				TrackSelectionPanel.SetActive(false);
				break;

			case State.Settings:
				MainPanel.SetActive(true);
				SettingsPanel.SetActive(false);
				_state = State.Menu;
				break;
		}
	}

	public enum State
	{
		Menu,
		Settings,
		Loading,
		TrackSelection,
		Shop,
	}
}
