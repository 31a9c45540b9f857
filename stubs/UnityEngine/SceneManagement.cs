// Stand-in for UnityEngine.SceneManagement: a load takes effect at the end of the current frame,
// when the host runs the builder registered under that name.
using UnityEngine;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static Scene GetActiveScene()
		{
			return new Scene(Host.activeScene);
		}

		public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
		{
			if (!Host.HasScene(sceneName))
			{
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			Host.pendingScene = sceneName;
		}
	}

	public struct Scene
	{
		public Scene(string name)
		{
			this.name = name;
		}

		public string name { get; }
	}

	public enum LoadSceneMode
	{
		Single,
		Additive
	}
}
