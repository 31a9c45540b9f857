// Stand-in for UnityEngine.Time: a fixed 20 ms frame; game time scales with timeScale, real time
// does not.
namespace UnityEngine
{
	public static class Time
	{
		const float frame = 0.02f;

		public static float timeScale = 1f;
		public static float deltaTime { get; private set; } = frame;
		public static float unscaledDeltaTime { get { return frame; } }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }

		internal static void BeginFrame()
		{
			deltaTime = frame * timeScale;
			time += deltaTime;
			realtimeSinceStartup += frame;
		}

		internal static void Reset()
		{
			timeScale = 1f;
			deltaTime = frame;
			time = 0;
			realtimeSinceStartup = 0;
		}
	}
}
