// Stand-in for UnityEngine.Debug: each call writes one line to the host's console and log.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Host.Write("" + message);
		}

		public static void LogWarning(object message)
		{
			Host.Write("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Host.Write("Error: " + message);
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
			Host.Write("DrawLine " + start + " -> " + end + " " + color);
		}
	}
}
