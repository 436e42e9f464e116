// Stand-in for the Unity engine: scenes by name and build index, as the host's build list gives them.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }

        public string name { get; }
        public int buildIndex { get; }

        public static bool operator ==(Scene a, Scene b) => a.name == b.name && a.buildIndex == b.buildIndex;
        public static bool operator !=(Scene a, Scene b) => !(a == b);

        public override bool Equals(object other) => other is Scene scene && this == scene;

        public override int GetHashCode() => buildIndex;
    }

    public static class SceneManager
    {
        internal static Scene active;

        /// <summary>
        /// Raised when a scene has loaded, for the host to build its objects.
        /// </summary>
        public static event Action<Scene> sceneLoaded;

        internal static void Loaded() => sceneLoaded?.Invoke(active);

        public static Scene GetActiveScene() => active;

        public static int sceneCountInBuildSettings => Engine.SceneCount;

        /// <summary>
        /// The scene of that name while it is the one loaded, else no scene.
        /// </summary>
        public static Scene GetSceneByName(string name) => active.name == name ? active : new Scene();

        /// <summary>
        /// Loads at the end of the frame when asked during one, at once otherwise.
        /// </summary>
        public static void LoadScene(string sceneName) => Engine.LoadScene(Engine.BuildIndex(sceneName));

        public static void LoadScene(int sceneBuildIndex) => Engine.LoadScene(sceneBuildIndex);
    }
}
