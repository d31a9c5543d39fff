// Base of the tests: a fresh engine and profile per test, the Menu scene loaded by the example host, and its log kept.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

internal static class NoOutsideRequests
{
	// Until a test starts the promo server, downloads go to a closed loopback port and fail at once.
	[System.Runtime.CompilerServices.ModuleInitializer]
	internal static void Init() { System.Net.Http.HttpClient.DefaultProxy = new System.Net.WebProxy("http://127.0.0.1:1"); }
}

public abstract class GameTest
{
	protected readonly List<string> Log = new List<string>();

	protected GameTest() : this(SystemLanguage.English, false) { }

	protected GameTest(SystemLanguage language, bool offline)
	{
		Engine.Log = Log.Add;
		Host.Setup(null, language, offline);
	}

	protected string Run(params string[] commands)
	{
		string output = string.Empty;
		foreach (string command in commands)
			output = Host.Run(command);
		return output;
	}

	protected static GameObject Find(string path) { return Host.Find(path); }

	protected static string TextAt(string path) { return Find(path).GetComponent<Text>().text; }

	protected static bool Active(string path) { return Find(path).activeInHierarchy; }

	protected bool Logged(string part) { return Log.Any(l => l.Contains(part)); }
}
