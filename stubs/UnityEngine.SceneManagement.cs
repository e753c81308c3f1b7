// Stand-in for Unity's scene loading (namespace UnityEngine.SceneManagement). As in Unity, a load
// takes effect after the current frame: the host reads loading then and opens that scene.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string loading;       // Scene to open after this frame

        public static void LoadScene(string sceneName) { loading = sceneName; }
    }
}
