/*
 * Stand-in for Unity's scene manager (UnityEngine.SceneManagement): a load takes effect at the end of
 * the frame; the old roots go, except those kept with DontDestroyOnLoad, then sceneLoaded fires and
 * the host builds the new scene.
 */
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
		public static void LoadScene(string sceneName) => PlayerLoop.pendingScene = sceneName;

		internal static void RaiseLoaded(string sceneName) => sceneLoaded?.Invoke(new Scene { name = sceneName }, LoadSceneMode.Single);
	}
}
