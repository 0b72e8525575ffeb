// Stand-in for the Unity engine (not the engine): scenes are not written; the host registers a builder for each with
// EngineHost.AddScene. A load destroys every root object that DontDestroyOnLoad did not keep, runs the builder.
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }

        public GameObject[] GetRootGameObjects()
        {
            return EngineHost.objects.Where(o => o.transform.parent == null && !o.kept).ToArray();
        }
    }

    public static class SceneManager
    {
        static Scene active = new Scene { name = "" };

        public static Scene GetActiveScene() { return active; }

        public static void LoadScene(int sceneBuildIndex) { Load(sceneBuildIndex); }
        public static void LoadScene(string sceneName) { Load(IndexOf(sceneName)); }

        /// <summary>The load happens at the start of the next frame; the operation is done after it.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var operation = new AsyncOperation();
            EngineHost.pendingLoads.Add(new System.Collections.Generic.KeyValuePair<int, AsyncOperation>(sceneBuildIndex, operation));
            return operation;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(IndexOf(sceneName)); }

        static int IndexOf(string sceneName) { return EngineHost.scenes.FindIndex(s => s.Key == sceneName); }

        internal static void Load(int index)
        {
            if (index < 0 || index >= EngineHost.scenes.Count)
            {
                Debug.LogError("Scene " + index + " couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (var root in active.GetRootGameObjects()) EngineHost.DestroyNow(root);
            active = new Scene { name = EngineHost.scenes[index].Key };
            EngineHost.Build(EngineHost.scenes[index].Value);
        }

        internal static void Forget() { active = new Scene { name = "" }; }
    }
}
