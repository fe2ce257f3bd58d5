// Stand-in for Unity's scene manager (UnityEngine.SceneManagement): the load happens at the end of
// the frame, from the scenes that the host has registered by name and build index.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Host.Load(sceneName);
        public static void LoadScene(int sceneBuildIndex) => Host.Load(sceneBuildIndex);
    }
}
