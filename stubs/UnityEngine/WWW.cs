// Stand-in for the Unity engine's WWW: a real HTTP GET (the proxy setting http_proxy applies); a coroutine that yields it
// waits until it is done. The texture (none after an error) takes its size from the PNG header it got.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		private readonly Task<byte[]> _request;

		public WWW(string url)
		{
			this.url = url;
			_request = Client.GetByteArrayAsync(url);
		}

		public string url { get; private set; }
		public bool isDone { get { return _request.IsCompleted; } }
		public override bool keepWaiting { get { return !isDone; } }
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

		public Texture2D texture
		{
			get
			{
				if (error != null)
					return null;
				var tex = new Texture2D(2, 2);
				LoadImageIntoTexture(tex);
				return tex;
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
