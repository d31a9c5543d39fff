// Stand-in for the Unity engine's Debug: messages go to the host's log.
namespace UnityEngine
{
	public static class Debug
	{
		public static void LogError(object message) { Engine.Log("[error] " + message); }
	}
}
