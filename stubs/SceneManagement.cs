// Stand-in for the Unity engine: scene loading. The scene changes at the end of the frame.
namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
		public static void LoadScene(string sceneName, LoadSceneMode mode) { Engine.RequestScene(sceneName); }
	}
}
