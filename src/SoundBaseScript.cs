/*
 * Uses the manager's sound volume, follows its changes, and plays when the manager raises Play
 * with this component's SoundName.
 */
using UnityEngine;

public class SoundBaseScript : MAudioSource {

	[SerializeField]
	protected SoundManager.SoundName SoundName;

	protected override void InitVolume () {
		base.InitVolume ();
		if (SoundManager) {
			AudioSource.volume = SoundManager.SoundVolume;
		}
	}
	protected override void Subscribe () {
		base.Subscribe ();
		SoundManager.SoundVolumeChange += SetVolume;
		SoundManager.Play += OnPlayEvent;
	}

	protected override void Unsubscribe () {
		base.Unsubscribe ();
		SoundManager.SoundVolumeChange -= SetVolume;
		SoundManager.Play -= OnPlayEvent;
	}

	/// <summary>
	/// A matching Play event while this source is already playing is ignored, so the sound is never
	/// restarted.
	/// </summary>
	protected virtual void OnPlayEvent (SoundManager.SoundName sName) {
		if (SoundName == sName && !AudioSource.isPlaying) {
			AudioSource.Play ();
		}
	}
}
