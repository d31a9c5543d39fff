// Stand-in for the Unity engine's Application and Screen: language and network set by the host, URLs and quitting logged.
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public enum SystemLanguage
	{
		English, Russian
	}

	public enum NetworkReachability
	{
		NotReachable, ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		public static bool runInBackground;
		public static bool isEditor { get { return false; } }
		public static SystemLanguage systemLanguage { get { return Engine.Language; } }
		public static NetworkReachability internetReachability { get { return Engine.Reachability; } }
		public static string loadedLevelName { get { return Engine.ActiveScene; } }
		public static int levelCount { get { return Engine.SceneCount; } }

		public static void OpenURL(string url) { Engine.Log("[url] " + url); }
		public static void Quit() { Engine.Log("[quit]"); }
		public static void LoadLevel(int index) { SceneManager.LoadScene(index); }
		public static void LoadLevel(string name) { SceneManager.LoadScene(name); }
	}

	public static class Screen
	{
		public static int sleepTimeout;
		public static int width = 1280;
		public static int height = 720;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
		public static void LoadScene(int sceneBuildIndex) { Engine.RequestScene(sceneBuildIndex); }
		public static Scene GetActiveScene() { return new Scene { name = Engine.ActiveScene }; }
	}
}
