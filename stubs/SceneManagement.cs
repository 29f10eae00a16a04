// Stand-in for Unity's scene manager (UnityEngine.SceneManagement): no scenes exist here, so a load
// records the build index as the active scene and logs it.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly List<AsyncOperation> loading = new List<AsyncOperation>();
        static int active = -1;

        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        public static void LoadScene(int buildIndex)
        {
            active = buildIndex;
            Debug.Log("LoadScene " + buildIndex);
        }

        /// <summary>Climbs 0.1 a frame to 0.9, then is done and loads.</summary>
        public static AsyncOperation LoadSceneAsync(int buildIndex)
        {
            var operation = new AsyncOperation { buildIndex = buildIndex };
            loading.Add(operation);
            return operation;
        }

        internal static void Advance()
        {
            foreach (var operation in loading.ToArray())
                if (operation.progress < 0.89f)
                    operation.progress += 0.1f;
                else
                {
                    operation.progress = 1f;
                    operation.isDone = true;
                    loading.Remove(operation);
                    LoadScene(operation.buildIndex);
                }
        }

        internal static void Reset()
        {
            loading.Clear();
            active = -1;
        }
    }
}
