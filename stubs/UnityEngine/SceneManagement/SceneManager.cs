// Stand-in for the Unity engine (UnityEngine.SceneManagement); not part of the game.
namespace UnityEngine.SceneManagement
{
    /// <summary>The one scene the stand-in runs: every object the host builds lives in it.</summary>
    public struct Scene
    {
        public string name { get { return "Main"; } }

        public int buildIndex { get { return 0; } }

        public bool isLoaded { get { return true; } }

        /// <summary>The scene's objects without a parent.</summary>
        public GameObject[] GetRootGameObjects()
        {
            var roots = new System.Collections.Generic.List<GameObject>();
            foreach (var go in Engine.SceneObjects())
            {
                if ((object)go.transform.parent == null) roots.Add(go);
            }
            return roots.ToArray();
        }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene(); }
    }
}
