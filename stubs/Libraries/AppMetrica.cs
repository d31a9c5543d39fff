// Stand-in for the AppMetrica analytics SDK: each event is logged with its values.
using System.Collections;
using System.Linq;
using UnityEngine;

public class AppMetrica
{
	public static readonly AppMetrica Instance = new AppMetrica();

	public void ReportEvent(string message) { Engine.Log("[analytics] " + message); }

	public void ReportEvent(string message, Hashtable parameters)
	{
		Engine.Log("[analytics] " + message + " " + string.Join(", ", parameters.Keys.Cast<object>().Select(k => k + "=" + parameters[k])));
	}
}
