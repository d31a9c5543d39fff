// Stand-in for the promo web servers: a loopback HTTP server set as this process's HTTP proxy, so it answers whatever host
// a URL names: a blank placeholder PNG banner for any .png path (404 while BannerMissing), and the promo list ("imageUrl,storeUrl") for any other.
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public class PromoServer : IDisposable
{
	public const string ImageUrl = "http://promo-banners.example/banners/list01.png";
	private static readonly byte[] Banner = Png(600, 300);

	public string StoreUrl = "https://store.example/app";
	public bool BannerMissing;
	private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);

	private PromoServer()
	{
		_listener.Start();
		Url = "http://127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port;
		Task.Run(Serve);
	}

	public string Url { get; private set; }

	public static PromoServer Start()
	{
		var server = new PromoServer();
		HttpClient.DefaultProxy = new WebProxy(server.Url);
		return server;
	}

	public void Dispose() { _listener.Stop(); }

	private async Task Serve()
	{
		while (true)
		{
			TcpClient client;
			try
			{
				client = await _listener.AcceptTcpClientAsync();
			}
			catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
			{
				return;
			}
			_ = Task.Run(() => Answer(client));
		}
	}

	private void Answer(TcpClient client)
	{
		using (client)
		{
			NetworkStream stream = client.GetStream();
			var reader = new StreamReader(stream, Encoding.ASCII);
			string target = reader.ReadLine().Split(' ')[1];
			while (!string.IsNullOrEmpty(reader.ReadLine())) { }
			bool png = new Uri(new Uri("http://localhost"), target).AbsolutePath.EndsWith(".png");
			byte[] body = png ? Banner : Encoding.UTF8.GetBytes(ImageUrl + "," + StoreUrl);
			string head = "HTTP/1.1 " + (png && BannerMissing ? "404 Not Found" : "200 OK") + "\r\nContent-Type: " + (png ? "image/png" : "text/plain") + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
			stream.Write(Encoding.ASCII.GetBytes(head));
			stream.Write(body);
		}
	}

	private static byte[] Png(int width, int height)
	{
		var ihdr = new byte[13];
		BigEndian(ihdr, 0, (uint)width);
		BigEndian(ihdr, 4, (uint)height);
		ihdr[8] = 8;
		ihdr[9] = 6;
		var row = new byte[width * 4 + 1];
		Array.Fill(row, (byte)255, 1, width * 4);
		var pixels = new MemoryStream();
		using (var zlib = new ZLibStream(pixels, CompressionLevel.Optimal))
			for (int y = 0; y < height; y++)
				zlib.Write(row);
		var png = new MemoryStream();
		png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
		Chunk(png, "IHDR", ihdr);
		Chunk(png, "IDAT", pixels.ToArray());
		Chunk(png, "IEND", new byte[0]);
		return png.ToArray();
	}

	private static void Chunk(Stream png, string type, byte[] data)
	{
		var chunk = new byte[data.Length + 12];
		BigEndian(chunk, 0, (uint)data.Length);
		Encoding.ASCII.GetBytes(type).CopyTo(chunk, 4);
		data.CopyTo(chunk, 8);
		uint crc = 0xFFFFFFFF;
		for (int i = 4; i < data.Length + 8; i++)
		{
			crc ^= chunk[i];
			for (int bit = 0; bit < 8; bit++)
				crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
		}
		BigEndian(chunk, data.Length + 8, ~crc);
		png.Write(chunk);
	}

	private static void BigEndian(byte[] buffer, int offset, uint value)
	{
		for (int i = 0; i < 4; i++)
			buffer[offset + i] = (byte)(value >> (24 - 8 * i));
	}
}
