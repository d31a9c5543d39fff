/*
 * Binds the settings UI to the SoundManager volumes, and only when a SoundManager exists. Start
 * copies the current volumes into the sliders and the on/off button sprites, then wires the
 * listeners. Moving a slider sets the volume directly and flips the icon at zero. The buttons
 * toggle between mute (0) and full volume (1) and move the slider to match. Sprite index 0 means
 * on and 1 means off.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsPanel : MonoBehaviour
{
	public Button SoundButton;
	public Button MusicButton;
	public Slider SoundSlider;
	public Slider MusicSlider;
	public Sprite[] SoundButtonSprites;
	public Sprite[] MusicButtonSprites;
	private bool _isSound;
	private bool _isMusic;

	// Use this for initialization
	private void Start()
	{
		InitInterface();
	}

	private void InitInterface()
	{
		if (SoundManager.Instance)
		{
			_isMusic = SoundManager.Instance.MusicVolume != 0;
			_isSound = SoundManager.Instance.SoundVolume != 0;
			// The listeners are added after the slider values are set, so these first assignments
			// do not call back into SoundManager.
			SoundButton.image.sprite = SoundButtonSprites[_isSound ? 0 : 1];
			MusicButton.image.sprite = MusicButtonSprites[_isMusic ? 0 : 1];
			SoundSlider.value = SoundManager.Instance.SoundVolume;
			MusicSlider.value = SoundManager.Instance.MusicVolume;
			SoundSlider.onValueChanged.AddListener(OnSoundSlider);
			MusicSlider.onValueChanged.AddListener(OnMusicSlider);
			SoundButton.onClick.AddListener(OnSound);
			MusicButton.onClick.AddListener(OnMusic);
		}
	}

	private void OnMusicSlider(float volume)
	{
		if (volume > 0)
		{
			_isMusic = true;
			SoundManager.Instance.SetMusicVolume(volume);
			MusicButton.image.sprite = MusicButtonSprites[0];
		}
		else
		{
			_isMusic = false;
			SoundManager.Instance.SetMusicVolume(0);
			MusicButton.image.sprite = MusicButtonSprites[1];
		}
	}

	private void OnSoundSlider(float volume)
	{
		if (volume > 0)
		{
			_isSound = true;
			SoundManager.Instance.SetSoundVolume(volume);
			SoundButton.image.sprite = SoundButtonSprites[0];
		}
		else
		{
			_isSound = false;
			SoundManager.Instance.SetSoundVolume(0);
			SoundButton.image.sprite = SoundButtonSprites[1];
		}
	}

	private void OnMusic()
	{
		if (_isMusic)
		{
			_isMusic = false;
			SoundManager.Instance.SetMusicVolume(0);
			MusicButton.image.sprite = MusicButtonSprites[1];
			// Setting the slider raises onValueChanged, so OnMusicSlider runs again with 0 and
			// applies the same state, which keeps the two paths consistent.
			MusicSlider.value = 0;
		}
		else
		{
			_isMusic = true;
			SoundManager.Instance.SetMusicVolume(1);
			MusicButton.image.sprite = MusicButtonSprites[0];
			MusicSlider.value = 1;
		}
	}

	private void OnSound()
	{
		if (_isSound)
		{
			_isSound = false;
			SoundManager.Instance.SetSoundVolume(0);
			SoundButton.image.sprite = SoundButtonSprites[1];
			SoundSlider.value = 0;
		}
		else
		{
			_isSound = true;
			SoundManager.Instance.SetSoundVolume(1);
			SoundButton.image.sprite = SoundButtonSprites[0];
			SoundSlider.value = 1;
		}
	}
}
