// Stand-in for UnityEngine.Application: the platform, the data folder, quitting and URLs.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.LinuxPlayer; }
		}

		/// <summary>The folder in PERSISTENT_DATA_PATH, else ~/.local/share/game-data.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "game-data");
				return path;
			}
		}

		/// <summary>Ends the host's loop after this frame.</summary>
		public static void Quit()
		{
			Host.Write("Application.Quit");
			Host.QuitRequested = true;
		}

		public static void LoadLevel(string name)
		{
			SceneManagement.SceneManager.LoadScene(name);
		}

		public static void OpenURL(string url)
		{
			Host.Write("OpenURL " + url);
		}
	}

	public enum RuntimePlatform
	{
		OSXPlayer,
		WindowsPlayer,
		IPhonePlayer,
		Android,
		LinuxPlayer
	}

	public static class Resources
	{
		public static void UnloadUnusedAssets()
		{
		}
	}

	public static class Screen
	{
		public static int sleepTimeout { get; set; }
	}
}
