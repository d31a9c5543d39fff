// Stand-in for Unity Ads (UnityEngine.Advertisements): Show "plays" the video (logged) and reports its result, Finished
// unless the host's setting says Skipped or Failed.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed, Skipped, Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static ShowResult NextResult = ShowResult.Finished;

		public static bool isSupported { get { return true; } }

		public static void Initialize(string appId, bool testMode) { Engine.Log("[ad] unity ads initialized, test mode " + testMode); }

		public static void Show(string placementId, ShowOptions options)
		{
			Engine.Log("[ad] video " + placementId + ": " + NextResult);
			if (options != null && options.resultCallback != null)
				options.resultCallback(NextResult);
		}
	}
}
