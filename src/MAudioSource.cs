/*
 * Base for audio components. Awake caches the required AudioSource; Start looks up the
 * SoundManager, applies the subclass's starting volume and subscribes to pause and resume;
 * OnDestroy removes those handlers.
 */
using UnityEngine;

[RequireComponent (typeof(AudioSource))]
public class MAudioSource : MonoBehaviour {
	protected AudioSource AudioSource;
	protected SoundManager SoundManager;
	protected bool IsPaused;
	protected bool IsSubscribed;

	protected virtual void Awake() {
		AudioSource = GetComponent<AudioSource> ();		
	}

	protected virtual void Start() {
		// global:: is needed because the field named SoundManager hides the type name.
		SoundManager = global::SoundManager.Instance;
		InitVolume ();
		if (SoundManager) {
			Subscribe ();
		}		
	}
	protected virtual void Subscribe() {
		IsSubscribed = true;
		SoundManager.AudioPause += Pause;
		SoundManager.AudioResume += Resume;		
	}

	protected virtual void Unsubscribe() {
		IsSubscribed = false;
		SoundManager.AudioPause -= Pause;
		SoundManager.AudioResume -= Resume;		
	}

	protected virtual void SetVolume(float volume) {
		AudioSource.volume = volume;		
	}

	protected virtual void InitVolume() {

	}

	protected virtual void Pause() {
		AudioSource.Pause ();
		IsPaused = true;
	}

	protected virtual void Resume() {
		// The flag ensures that only a source paused by the Pause event gets unpaused.
		if (IsPaused) {
			IsPaused = false;
			AudioSource.UnPause ();
		}
	}

	protected virtual void OnDestroy() {
		if (IsSubscribed && SoundManager) {
			Unsubscribe ();
		}
	}
}
