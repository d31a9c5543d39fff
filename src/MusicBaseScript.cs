/*
 * Starts at the manager's music volume and follows its music volume changes while subscribed.
 */
using UnityEngine;

public class MusicBaseScript : MAudioSource {

	protected override void InitVolume () {
		base.InitVolume ();
		if (SoundManager) {
			AudioSource.volume = SoundManager.MusicVolume;
		}
	}
	protected override void Subscribe () {
		base.Subscribe ();
		SoundManager.MusicVolumeChange += SetVolume;
	}

	protected override void Unsubscribe () {
		base.Unsubscribe ();
		SoundManager.MusicVolumeChange -= SetVolume;
	}
}
