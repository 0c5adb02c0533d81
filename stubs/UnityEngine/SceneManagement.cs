// Stand-in of the engine: scene loading by name. The scenes are registered by the start program (EngineLoop.RegisterScene).
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        public bool isLoaded => name != null;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = EngineLoop.ActiveScene, buildIndex = EngineLoop.SceneIndex(EngineLoop.ActiveScene) };

        public static void LoadScene(string sceneName) => EngineLoop.RequestLoad(sceneName, null);
        /// <summary>
        /// The mode argument is ignored here and in LoadSceneAsync, unlike Unity, where Additive
        /// loads the scene alongside those already open.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode) => EngineLoop.RequestLoad(sceneName, null);
        public static void LoadScene(int sceneBuildIndex) => EngineLoop.RequestLoad(EngineLoop.SceneName(sceneBuildIndex), null);

        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync(EngineLoop.SceneName(sceneBuildIndex), LoadSceneMode.Single);

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation { sceneName = sceneName };
            EngineLoop.RequestLoad(sceneName, op);
            return op;
        }
    }
}
