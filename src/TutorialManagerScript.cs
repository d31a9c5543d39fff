/*
 * One-time tutorial pop-ups that persist across scenes. When a scene with build index 1-4 loads,
 * or ShowEndText is called, a localized text is split into pages at newlines and shown one page at
 * a time while the game is paused. Each pop-up's PlayerPrefs flag is set before it first shows, so
 * it never appears again, even in later sessions. The shop pop-up also hides the shop panel until
 * the tutorial closes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialManagerScript : MonoBehaviour {

    public static TutorialManagerScript Instance;
    public GameObject TutorialPanel;
    public Text TutorialText;
    public Button SkipButton;
    public Button RightButton;

    /// <summary>
    /// Index of the page currently shown from _texts; ShowPanel resets it to 0.
    /// </summary>
    private int _currentIndex;
    /// <summary>
    /// Set only for the shop pop-up, so that closing it re-enables the shop panel.
    /// </summary>
    private bool _isShop;

    private List<string> _texts = new List<string>();

    /// <summary>
    /// Stored as 0/1 ints because PlayerPrefs has no bool type; an unset key reads as not shown.
    /// </summary>
    private bool FirstLevelShowed
    {
        get
        {
            return PlayerPrefs.GetInt("FirstLevel", 0) == 1;
        }

        set
        {
            PlayerPrefs.SetInt("FirstLevel", value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }

    private bool SecondLevelShowed
    {
        get
        {
            return PlayerPrefs.GetInt("SecondLevel", 0) == 1;
        }

        set
        {
            PlayerPrefs.SetInt("SecondLevel", value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }

    private bool ThirdLevelShowed
    {
        get
        {
            return PlayerPrefs.GetInt("ThirdLevel", 0) == 1;
        }

        set
        {
            PlayerPrefs.SetInt("ThirdLevel", value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }

    private bool ShopShowed
    {
        get
        {
            return PlayerPrefs.GetInt("Shop", 0) == 1;
        }

        set
        {
            PlayerPrefs.SetInt("Shop", value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }

    private bool EndShowed
    {
        get
        {
            return PlayerPrefs.GetInt("End", 0) == 1;
        }

        set
        {
            PlayerPrefs.SetInt("End", value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }

    void Awake()
    {
        if (!Instance)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            if (Instance != this)
            {
                Destroy(gameObject);
            }
        }
    }

    void Start () {

        // Listeners are added once here; because the object persists, later scenes reuse them.
        SkipButton.onClick.AddListener(OnSkipButton);
        RightButton.onClick.AddListener(OnRight);
	}

    /// <summary>
    /// Unity message that carries the build index of the loaded scene. The flag is written before
    /// showing, so reloading the same scene does not repeat the pop-up.
    /// </summary>
    private void OnLevelWasLoaded(int level)
    {
        switch (level)
        {
            case 1:
                {                    
                    if (ShopShowed)
                    {
                        return;
                    }
                    _isShop = true;
                    ShopShowed = true;
                    SetText(LocalizationManager.TextItems.FirstShop);
                    ShowPanel();
                    break;
                }
            case 2:
                {
                    if (FirstLevelShowed)
                    {
                        return;
                    }
                    FirstLevelShowed = true;
                    SetText(LocalizationManager.TextItems.FirstLevel);
                    ShowPanel();
                    break;
                }
            case 3:
                {
                    if (SecondLevelShowed)
                    {
                        return;
                    }
                    SecondLevelShowed = true;
                    SetText(LocalizationManager.TextItems.SecondLevel);
                    ShowPanel();
                    break;
                }
            case 4:
                {
                    if (ThirdLevelShowed)
                    {
                        return;
                    }
                    ThirdLevelShowed = true;
                    SetText(LocalizationManager.TextItems.ThirdLevel);
                    ShowPanel();
                    break;
                }
            default:
                break;
        }
    }

    public void ShowEndText()
    {
        if (EndShowed)
        {
            return;
        }
        EndShowed = true;
        SetText(LocalizationManager.TextItems.EndText);
        ShowPanel();
    }

    void ShowPanel()
    {
        // timeScale 0 freezes physics and time-scaled updates while the page is read; OnSkipButton
        // restores it to 1.
        Time.timeScale = 0;
        _currentIndex = 0;
        // Relies on SetText having filled _texts first; SetText always adds at least one page.
        TutorialText.text = _texts[_currentIndex];
        TutorialPanel.SetActive(true);
        if (_isShop)
        {
            ShopMenu.Instance.ShopPanel.SetActive(false);
        }
    }

    void SetText (LocalizationManager.TextItems textType)
    {
        var text = LocalizationManager.GetText(textType);
        var buf = text;
        // Cuts the text at each newline, so "A\nB\nC" gives "A", "B" and "C". A newline at the
        // very start of the remainder is not split on, so "A\n\nB" gives "A" and "\nB"; a trailing
        // newline leaves an empty last page.
        while (true)
        {
            var ind = buf.IndexOf("\n");
            if (ind <= 0)
            {
                _texts.Add(buf);
                break;
            }            
            _texts.Add(buf.Remove(ind));
            buf = buf.Substring(ind + 1);
        }
    }

    private void OnSkipButton()
    {
        Time.timeScale = 1;
        TutorialPanel.SetActive(false);
        // Clearing here stops the next pop-up from starting with this one's pages.
        _texts.Clear();
        if (_isShop)
        {
            ShopMenu.Instance.ShopPanel.SetActive(true);
            _isShop = false;
        }
    }

    void OnRight()
    {
        // On the last page Next acts like Skip, closing the panel and resuming time.
        if (_currentIndex >= _texts.Count - 1)
        {
            OnSkipButton();
            return;
        }
        _currentIndex++;
        TutorialText.text = _texts[_currentIndex];
    }
}
