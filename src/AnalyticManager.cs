/*
 * Persistent singleton that sends gameplay and UI events to AppMetrica. Awake keeps the first
 * instance across scene loads and destroys later copies, and Start has the kept one report the
 * main scene load. Session length is measured from start or the last resume to each pause, placed
 * in one of eight labelled ranges and sent as a "Session time" event. The other public methods
 * each send one named event, some with a one-entry Hashtable parameter.
 */
using System;
using UnityEngine;
using System.Collections;

public class AnalyticManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake; later copies destroy themselves, so callers reach the surviving
    /// object through this field.
    /// </summary>
    public static AnalyticManager Instance;


    /// <summary>
    /// Moment the current foreground period began: set in Start and on each resume, read on each
    /// pause.
    /// </summary>
    private DateTime _lastEnter;

    /// <summary>
    /// Labels indexed by ReportSessionTime; their order must match its thresholds, index 0 for no
    /// time and 7 for more than 1800 seconds.
    /// </summary>
    private readonly string[] _timeIntervals = new string[]
    {
        "0", "1-9", "10-29", "30-59", "1m-5m", "5m-10m", "10m-30m", ">30m"
    };



    private void Awake()
    {
        // if the singleton hasn't been initialized yet
        if (Instance == false)
        {
            Instance = this;
            // Keeps the object, and with it the session timer, alive through scene loads.
            DontDestroyOnLoad(gameObject);
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        } 
    }

    private void Start()
    {
        // With background running off, leaving the app pauses it, which triggers
        // OnApplicationPause and the session report.
        Application.runInBackground = false;

        _lastEnter = DateTime.Now;

        // Only the kept singleton reports the scene load, so a duplicate in a reloaded scene sends
        // nothing.
        if (Instance == this)
        {
            MainSceneLoaded();
        }
    }

    private void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            long timeSpan = DateTime.Now.Ticks - _lastEnter.Ticks;
            // Long division truncates to whole seconds before the float conversion, so a 9.9 s
            // session reports 9 and falls in "1-9".
            ReportSessionTime(timeSpan / TimeSpan.TicksPerSecond);
        }
        else
        {
            // Resuming starts a new period; time spent paused is never counted.
            _lastEnter = DateTime.Now;
        }
    }

    /// <summary>
    /// The range tests don't overlap, so one index wins; e.g. 45 s passes only 29 &lt; t &lt;= 60
    /// and sends "30-59", and 400 s sends "5m-10m".
    /// </summary>
    private void ReportSessionTime(float timeSec)
    {
        int intervalIndex = 0;

        if (timeSec <= 0)
        {
            intervalIndex = 0;
        }
        if (0 < timeSec && timeSec <= 9)
        {
            intervalIndex = 1;
        }
        if (9 < timeSec && timeSec <= 29)
        {
            intervalIndex = 2;
        }
        if (29 < timeSec && timeSec <= 60)
        {
            intervalIndex = 3;
        }
        if (60 < timeSec && timeSec <= 300)
        {
            intervalIndex = 4;
        }
        if (300 < timeSec && timeSec <= 600)
        {
            intervalIndex = 5;
        }
        if (600 < timeSec && timeSec <= 1800)
        {
            intervalIndex = 6;
        }
        if (1800 < timeSec)
        {
            intervalIndex = 7;
        }

        SessionTime(_timeIntervals[intervalIndex]);
    }


    private void SessionTime(string timeInterval)
    {
        Hashtable eventValue = new Hashtable();
        eventValue.Add("Time", timeInterval);

        AppMetrica.Instance.ReportEvent("Session time", eventValue);
    }

    public void PromoClick()
    {
        AppMetrica.Instance.ReportEvent("PromoClick");
    }

    public void PromoClose()
    {
        AppMetrica.Instance.ReportEvent("PromoClose");
    }

    public void RewardRequested()
    {
        AppMetrica.Instance.ReportEvent("RewardRequested");
    }

    public void RewardShown()
    {
        AppMetrica.Instance.ReportEvent("RewardShown");
    }

    /// <summary>
    /// Type is sent by its enum name, so renaming an enum member changes the reported value.
    /// </summary>
    public void RewardPanelShown(RewardPanelTypes type)
    {
        Hashtable eventValue = new Hashtable();
        eventValue.Add("Type", type.ToString());

        AppMetrica.Instance.ReportEvent("Reward panel shown Type", eventValue);
    }

    public void RewardTypeRequested(RewardPanelTypes type)
    {
        Hashtable eventValue = new Hashtable();
        eventValue.Add("Type", type.ToString());

        AppMetrica.Instance.ReportEvent("Reward requested Type", eventValue);
    }

    /// <summary>
    /// Maps the numeric source to a label: 1 is "Shop", 2 is "Stats panel", and 0 or any unknown
    /// value is "Menu".
    /// </summary>
    public void CasesPanelOpened(int sourceType)
    {
        string sourceTypeString;

        switch (sourceType)
        {
            case 0:
                sourceTypeString = "Menu";
                break;
            case 1:
                sourceTypeString = "Shop";
                break;
            case 2:
                sourceTypeString = "Stats panel";
                break;
            default:
                sourceTypeString = "Menu";
                break;
        }

        Hashtable eventValue = new Hashtable();
        eventValue.Add("Source type", sourceTypeString);

        AppMetrica.Instance.ReportEvent("Cases panel opened", eventValue);
    }

    public void CaseOpened(string rewardType)
    {
        Hashtable eventValue = new Hashtable();
        eventValue.Add("Reward type", rewardType);

        AppMetrica.Instance.ReportEvent("Case opened", eventValue);
    }

    public void NoInternetShown()
    {
        AppMetrica.Instance.ReportEvent("NoInternet");
    }

    public void RewardedVideoFinishedCallback()
    {
        AppMetrica.Instance.ReportEvent("RewardedVideoFinishedCallback");
    }

    public void LapsCountChosen(int count)
    {
        Hashtable eventValue = new Hashtable();
        // Count is stored as an int, not a string like the enum-based events.
        eventValue.Add("Count", count);

        AppMetrica.Instance.ReportEvent("Laps count", eventValue);
    }

    public void VkClick()
    {
        AppMetrica.Instance.ReportEvent("VkClick");
    }

    public void SettingsClick()
    {
        AppMetrica.Instance.ReportEvent("SettingsClick");
    }

    public void ScoreSpent(int score)
    {
        Hashtable eventValue = new Hashtable();
        eventValue.Add("Count", score);

        AppMetrica.Instance.ReportEvent("ScoreSpent", eventValue);
    }

    public void MainSceneLoaded()
    {
        AppMetrica.Instance.ReportEvent("Main scene loaded");
    }

    public void OnStart()
    {
        AppMetrica.Instance.ReportEvent("Start");
    }

    public void OnFinish(int place)
    {
        Hashtable eventValue = new Hashtable();
        eventValue.Add("Place", place);

        AppMetrica.Instance.ReportEvent("Finish", eventValue);
    }

    public void OnRescueClick()
    {
        AppMetrica.Instance.ReportEvent("RescueClick");
    }

    public void CamChanged()
    {
        AppMetrica.Instance.ReportEvent("CamChanged");
    }

    public void Pause()
    {
        AppMetrica.Instance.ReportEvent("Pause");
    }
}
