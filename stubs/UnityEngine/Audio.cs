// Stand-in for the Unity engine's AudioSource and AudioClip: a source plays its clip for the clip's length (logged), or
// until stopped when it loops; nothing is heard.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip(string clipName, float clipLength)
		{
			name = clipName;
			length = clipLength;
		}

		public float length { get; private set; }
	}

	public class AudioSource : Behaviour
	{
		private bool _playing;
		private bool _paused;
		private float _startedAt;
		private float _pausedAt;

		public AudioClip clip;
		public float volume = 1f;
		public bool loop;

		public bool isPlaying
		{
			get
			{
				if (!_playing || _paused || clip == null)
					return false;
				return loop || Time.unscaledTime - _startedAt < clip.length;
			}
		}

		public void Play()
		{
			if (!enabled || !gameObject.activeInHierarchy)
				return;
			_playing = true;
			_paused = false;
			_startedAt = Time.unscaledTime;
			Engine.Log("[sound] " + (clip == null ? "(no clip)" : clip.name) + " on " + name + ", volume " + volume.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
		}

		public void Pause()
		{
			if (!_playing || _paused)
				return;
			_paused = true;
			_pausedAt = Time.unscaledTime;
		}

		public void UnPause()
		{
			if (!_paused)
				return;
			_paused = false;
			_startedAt += Time.unscaledTime - _pausedAt;
		}
	}
}
