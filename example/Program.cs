// Starts the promo server as the HTTP proxy and the host at scene "Menu", and carries out the commands typed on standard
// input, or read from a file.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string prefs = "player.prefs.json", script = null;
		var language = SystemLanguage.English;
		bool offline = false;
		PromoServer promo = PromoServer.Start();
		for (int i = 0; i < args.Length; i++)
		{
			switch (args[i])
			{
				case "--language": language = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), args[++i], true); break;
				case "--offline": offline = true; break;
				case "--prefs": prefs = args[++i]; break;
				case "--promo-store": promo.StoreUrl = args[++i]; break;
				default: script = args[i]; break;
			}
		}
		Host.Setup(prefs, language, offline);
		TextReader input = script == null ? Console.In : new StreamReader(script);
		string line;
		while ((line = input.ReadLine()) != null)
		{
			if (line.Trim() == "quit")
				break;
			try
			{
				Console.Write(Host.Run(line));
			}
			catch (Exception e)
			{
				Console.WriteLine("[host] " + (e.InnerException ?? e).Message);
			}
		}
		return 0;
	}
}
