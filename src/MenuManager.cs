/*
 * Main menu controller. SwitchState hides all eight panels, shows the one for the new state and
 * records it in _state; buttons call the public methods, while Escape and OnWinItem go through
 * OnBack, which maps each state to its parent and quits from Main. Start consumes one-shot profile
 * flags to open Stats or Shop directly, hides the Vk button on non-Russian systems or offline, and
 * sets the menu music.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
    public static MenuManager Instance;

    public RewardedAdPanelScript VideoAdPanel;

    public GameObject MainPanel;
    public GameObject LoginPanel;
    public GameObject StatsPanel;
    public GameObject SettingsPanel;
    public GameObject CasesPanel;
    public GameObject OpenCasePanel;
    public GameObject LevelsPanel;
    public GameObject ShopPanel;

    public GameObject VkButton;
    public GameObject VkPanel;

    public InputField PlayerNameInputField;

    /// <summary>
    /// Read by OnBack; only SwitchState changes it.
    /// </summary>
    private MenuState _state;

    private void Awake()
    {
        Instance = this;

        // timeScale persists across scene loads, so it is reset here and again in Start.
        Time.timeScale = 1.0f;

        // Finishing the name edit logs the player in.
        PlayerNameInputField.onEndEdit.AddListener(OnNameEnter);
    }

	private void Start () 
	{
        // Keeps the screen from dimming while the menu is open.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Time.timeScale = 1.0f;

	    // ShowStats and ShowShop are cleared as they are read, so each opens its panel once; if
	    // both are set, Shop is applied last and stays visible.
	    if (PlayerProfiler.ShowStats)
	    {
	        PlayerProfiler.ShowStats = false;
            SwitchState(MenuState.Stats);
	    }

        if (PlayerProfiler.ShowShop)
        {
            PlayerProfiler.ShowShop = false;
            SwitchState(MenuState.Shop);
        }

        // The button stays only on Russian-language systems with some network connection.
        if(Application.systemLanguage != SystemLanguage.Russian || Application.internetReachability == NetworkReachability.NotReachable)
        {
            VkButton.SetActive(false);
        }

        if (SoundManager.Instance)
        {
            SoundManager.Instance.SetMusicClip(SoundManager.Instance.MenuClip);
        }
    }

    private void Update()
    {
        // Unity reports the Android back key as Escape.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBack();
        }
    }

    public void OnVkButton()
    {
        // Subscribed players go straight to the external page; others see VkPanel.
        if (PlayerProfiler.IsVkSubscribed)
        {
            Application.OpenURL("http://community.example/club");
            return;
        }

        VkPanel.SetActive(true);

        // Panels are toggled directly here, so _state keeps its previous value.
        MainPanel.SetActive(false);

        AnalyticManager.Instance.VkClick();
    }

    public void Shop()
    {
        SwitchState(MenuState.Shop);
    }

    public void Tuning()
    {
        // The flag is set before switching so the shop can read it when opened.
        PlayerProfiler.ShowTuning = true;

        SwitchState(MenuState.Shop);
    }

	public void Play () 
	{
        if (PlayerProfiler.IsLogin)
	    {
            SwitchState(MenuState.Stats);
        }
        else
	    {
            SwitchState(MenuState.Login);
	    }
	}

	public void Options () 
	{
        SwitchState(MenuState.Settings);
	}

	public void Quit () 
	{
        Application.Quit();
	}

    public void StartGame()
    {
        // Without an equipped car the shop opens instead of level selection.
        SwitchState(PlayerProfiler.IsCarEquiped ? MenuState.Levels : MenuState.Shop);
    }

    public void Menu()
    {
        SwitchState(MenuState.Main);
    }

    public void Cases(int requesterType)
    {
        SwitchState(MenuState.Cases);

        // requesterType is the numeric source that CasesPanelOpened turns into a label.
        if (AnalyticManager.Instance)
        {
            AnalyticManager.Instance.CasesPanelOpened(requesterType);
        }
    }

    public void OpenCase()
    {
        SwitchState(MenuState.OpenCase);
    }

    public void OnNameEnter(string playerName)
    {
        PlayerProfiler.PlayerName = playerName;
        PlayerProfiler.IsLogin = true;
        SwitchState(MenuState.Stats);
    }

    public void OnWinItem(Sprite itemSprite, string winText = "")
    {
        // From OpenCase this returns to the Cases panel, whose component then shows the prize.
        OnBack();

        // The first CasesPanel is the GameObject field; the type argument is the component class
        // of the same name.
        CasesPanel casesPanel = CasesPanel.GetComponent<CasesPanel>();

        // An empty winText uses the overload without text.
        if (winText == string.Empty)
        {
            casesPanel.ShowWinItem(itemSprite);
        }
        else
        {
            casesPanel.ShowWinItem(itemSprite, winText);
        }
        
    }

    /// <summary>
    /// Main quits; Login, Stats, Settings and Shop return to Main; Cases and Levels return to
    /// Stats; OpenCase returns to Cases.
    /// </summary>
    public void OnBack()
    {
        switch (_state)
        {
            case MenuState.Main:
                Quit();
                break;
            case MenuState.Login:
                SwitchState(MenuState.Main);
                break;
            case MenuState.Stats:
                SwitchState(MenuState.Main);
                break;
            case MenuState.Settings:
                SwitchState(MenuState.Main);
                break;
            case MenuState.Cases:
                SwitchState(MenuState.Stats);
                break;
            case MenuState.OpenCase:
                SwitchState(MenuState.Cases);
                break;
            case MenuState.Levels:
                SwitchState(MenuState.Stats);
                break;
            case MenuState.Shop:
                SwitchState(MenuState.Main);
                break;
        }
    }

    /// <summary>
    /// All panels go off before the chosen one goes on, so it ends up the only one of the eight
    /// active.
    /// </summary>
    private void SwitchState(MenuState state)
    {
        _state = state;

        MainPanel.SetActive(false);
        LoginPanel.SetActive(false);
        StatsPanel.SetActive(false);
        SettingsPanel.SetActive(false);
        CasesPanel.SetActive(false);
        OpenCasePanel.SetActive(false);
        LevelsPanel.SetActive(false);
        ShopPanel.SetActive(false);

        switch (state)
        {
            case MenuState.Main:
                MainPanel.SetActive(true);
                break;
            case MenuState.Login:
                LoginPanel.SetActive(true);
                break;
            case MenuState.Stats:
                StatsPanel.SetActive(true);
                break;
            case MenuState.Settings:
                SettingsPanel.SetActive(true);
                break;
            case MenuState.Cases:
                CasesPanel.SetActive(true);
                break;
            case MenuState.OpenCase:
                OpenCasePanel.SetActive(true);
                break;
            case MenuState.Levels:
                LevelsPanel.SetActive(true);
                break;
            case MenuState.Shop:
                ShopPanel.SetActive(true);
                break;
        }
    }
}
