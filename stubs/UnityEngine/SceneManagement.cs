// Stand-in for the game engine (Unity): scene loading. A load takes effect at the end of the frame.
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public GameObject[] GetRootGameObjects () { return GameObject.all.Where (g => g.transform.parent == null).ToArray (); }
	}

	public static class SceneManager
	{
		public static void LoadScene (int sceneBuildIndex) { Player.pending = sceneBuildIndex; }
		public static void LoadScene (string sceneName) { LoadScene (Player.scenes.FindIndex (s => s.name == sceneName)); }
		public static AsyncOperation LoadSceneAsync (int sceneBuildIndex) { return Player.loading = new AsyncOperation (sceneBuildIndex); }
		public static Scene GetActiveScene () { return new Scene { name = Player.scenes[Player.current].name }; }
	}
}
