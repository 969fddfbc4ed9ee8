// Stand-in for Unity's UnityEngine.SceneManagement: LoadScene replaces the scene at the end of the
// frame with a root object named after it, built by the host's scene table (EngineLoop.Scenes).
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        private readonly int handle;

        internal Scene(int handle, string name)
        {
            this.handle = handle;
            this.name = name;
        }

        public string name { get; }

        public GameObject[] GetRootGameObjects()
        {
            if (handle != EngineLoop.sceneHandle) return new GameObject[0];
            return EngineLoop.roots.Where(g => !g.dontDestroy && !g.isDestroyed).ToArray();
        }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene(EngineLoop.sceneHandle, EngineLoop.activeScene); }

        public static void LoadScene(string sceneName) { EngineLoop.RequestScene(sceneName); }
    }
}
