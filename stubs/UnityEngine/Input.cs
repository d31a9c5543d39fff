// Stand-in for the Unity engine's Input: keys, touches and tilt that the host sets for one frame.
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape, A
	}

	public static class Input
	{
		public static int touchCount { get { return Engine.TouchCount; } }
		public static Vector3 acceleration { get { return Engine.Acceleration; } }

		public static bool GetKeyDown(KeyCode key) { return Engine.KeysDown.Contains(key); }
	}
}
