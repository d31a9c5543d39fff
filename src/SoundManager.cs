/*
 * Central audio settings that persist across scenes: music and sound volumes are stored in
 * PlayerPrefs, and play, pause, resume and volume changes are broadcast as events for subscribers
 * to act on. Only the music source is driven directly, through SetMusicClip. Volume changes are
 * saved and announced together, since the setters are private.
 */
using UnityEngine;


public class SoundManager : MonoBehaviour {

    public static SoundManager Instance;
    public AudioSource MusicSource;
    public AudioClip MenuClip;
    public AudioClip Gameclip;

    public delegate void MethodContainer();
    public delegate void VolumeMethodContainer(float volume);
    public delegate void PlayContainer(SoundName sName);

    public enum SoundName
    {
        SimpleClick,
        ScoreCounting,
        Prize,
        LevelUp,
        RouletteRoll,
        CarBought,
        NoInternet,
        Painting
    }

    public event VolumeMethodContainer SoundVolumeChange = delegate { };
    public event VolumeMethodContainer MusicVolumeChange = delegate { };
    public event MethodContainer AudioPause = delegate { };
    public event MethodContainer AudioResume = delegate { };
    public event PlayContainer Play = delegate { };

    /// <summary>
    /// Read from PlayerPrefs on every access, defaulting to 1 before anything is saved. The private
    /// setter means only SetMusicVolume can change it, which keeps the stored value and the event
    /// in step.
    /// </summary>
    public float MusicVolume
    {
        get { return PlayerPrefs.GetFloat("MusicVolume", 1f); }

        private set
        {
            PlayerPrefs.SetFloat("MusicVolume", value);
            PlayerPrefs.Save();
        }
    }

    public float SoundVolume
    {
        get { return PlayerPrefs.GetFloat("SoundVolume", 1f); }

        private set
        {
            PlayerPrefs.SetFloat("SoundVolume", value);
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

    public void PlaySound (SoundName sName)
    {
        Play(sName);
    }

    public void ResumePausedAudio()
    {
        AudioResume();
    }

    public void PauseAllAudio()
    {
        AudioPause();
    }

    /// <summary>
    /// Saves before notifying, so a listener that reads SoundVolume inside its handler sees the new
    /// value.
    /// </summary>
    public void SetSoundVolume (float volume)
    {
        SoundVolume = volume;
        SoundVolumeChange(volume);
    }

    public void SetMusicVolume(float volume)
    {
        MusicVolume = volume;
        MusicVolumeChange(volume);
    }

    /// <summary>
    /// Replaces the clip and restarts playback from the beginning, even when the same clip is
    /// passed again.
    /// </summary>
    public void SetMusicClip (AudioClip clip)
    {
        MusicSource.clip = clip;
        MusicSource.Play();
    }
}
