// Stand-in for the Unity engine's WWW: a real HTTP GET (the proxy setting http_proxy applies); a coroutine that yields it
// waits until it is done, the frames standing still meanwhile. A texture loaded from it takes its size from the PNG header it got.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		private readonly Task<byte[]> _request;

		public WWW(string url)
		{
			this.url = url;
			_request = new HttpClient { Timeout = TimeSpan.FromSeconds(10) }.GetByteArrayAsync(url);
		}

		public string url { get; private set; }
		public bool isDone { get { return _request.IsCompleted; } }
		// The frame loop stands still while a yielded request finishes, so downloads take no game time.
		public override bool keepWaiting { get { return !_request.ContinueWith(t => { }).Wait(TimeSpan.FromSeconds(10)); } }
		public byte[] bytes { get { return isDone && error == null ? _request.Result : new byte[0]; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }

		public string error
		{
			get
			{
				if (!isDone)
					return null;
				return _request.IsFaulted ? _request.Exception.GetBaseException().Message : _request.IsCanceled ? "timed out" : null;
			}
		}

		public void LoadImageIntoTexture(Texture2D tex)
		{
			byte[] png = bytes;
			if (png.Length < 24 || png[1] != 'P' || png[2] != 'N' || png[3] != 'G')
				return;
			tex.width = (png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19];
			tex.height = (png[20] << 24) | (png[21] << 16) | (png[22] << 8) | png[23];
			tex.name = url;
		}

		public void Dispose() { }
	}
}
