// Stand-in for the Unity engine's scene manager (not the engine itself): a load asked for ends, at
// the end of the frame, every object that DontDestroyOnLoad does not keep; the host builds the new
// scene's objects.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;
	}

	public static class SceneManager
	{
		/// <summary>The names of the scenes in the build, by index; set by the host.</summary>
		public static string[] sceneNames = new string[0];
		internal static int active;
		internal static int? pending;

		public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
		public static void LoadSceneAsync(int sceneBuildIndex) => pending = sceneBuildIndex;

		public static Scene GetActiveScene()
		{
			return new Scene { buildIndex = active, name = active < sceneNames.Length ? sceneNames[active] : "" };
		}
	}
}
