// Stand-in for the Unity engine (UnityEngine.SceneManagement, UnityEngine.AsyncOperation): scenes by name or
// build index, loaded at once or over frames. The host builds each scene's objects on sceneLoaded.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal int handle;
        string _name;
        int _buildIndex;

        internal Scene(int handle, string name, int buildIndex) { this.handle = handle; _name = name; _buildIndex = buildIndex; }

        public string name { get { return _name; } }
        public int buildIndex { get { return _buildIndex; } }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return Engine.activeScene; }

        public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName, Engine.IndexOf(sceneName)); }
        public static void LoadScene(int sceneBuildIndex) { Engine.RequestLoad(Engine.NameOf(sceneBuildIndex), sceneBuildIndex); }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return Engine.LoadAsync(sceneName, Engine.IndexOf(sceneName)); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Engine.LoadAsync(Engine.NameOf(sceneBuildIndex), sceneBuildIndex); }

        /// <summary>
        /// The mode passed is always Single here, even though Unity passes the mode the scene was
        /// loaded with.
        /// </summary>
        internal static void RaiseLoaded(Scene scene) { if (sceneLoaded != null) sceneLoaded(scene, LoadSceneMode.Single); }
        internal static void ClearHandlers() { sceneLoaded = null; }
    }
}

namespace UnityEngine
{
    public class AsyncOperation
    {
        internal string sceneName;
        internal int sceneIndex;
        float _progress;
        bool _isDone;

        internal AsyncOperation(string name, int index) { sceneName = name; sceneIndex = index; }

        // Rises each frame and holds at 0.9 while activation is not allowed.
        public float progress { get { return _progress; } internal set { _progress = value; } }
        public bool isDone { get { return _isDone; } internal set { _isDone = value; } }
        public bool allowSceneActivation { get; set; } = true;
    }
}
