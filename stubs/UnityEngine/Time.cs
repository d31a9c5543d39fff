// Stand-in for the Unity engine's Time: frame time scaled by timeScale, advanced by the host's frames.
namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
		public static float fixedDeltaTime = Engine.FrameTime;
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }

		internal static void Advance(float frame)
		{
			unscaledTime += frame;
			deltaTime = frame * timeScale;
			time += deltaTime;
		}

		internal static void Reset()
		{
			timeScale = 1f;
			deltaTime = 0f;
			time = 0f;
			unscaledTime = 0f;
		}
	}
}
