// Stand-in for the game engine's scene loading (UnityEngine.SceneManagement): a scene asked for is
// loaded by the host at the end of the frame (Engine.RegisterScene holds what each scene builds).
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Engine.RequestLoad(sceneName);
		}
	}
}
