// A stand-in for the Unity engine: UnityEngine.SceneManagement (scenes come from the host's build settings).
using System;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }

        public string name { get; }
        public int buildIndex { get; }
    }

    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public static class SceneManager
    {
        /// <summary>
        /// Until the first LoadScene, the active scene has an empty name and build index -1,
        /// whereas in Unity the first scene is already active.
        /// </summary>
        static Scene active = new Scene("", -1);
        static int pending = -1;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static int sceneCountInBuildSettings => Engine.buildScenes.Count;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName)
        {
            int index = Engine.buildScenes.IndexOf(sceneName);
            if (index < 0)
                throw new ArgumentException("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
            pending = index;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= Engine.buildScenes.Count)
                throw new ArgumentException("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it is not in the build settings.");
            pending = sceneBuildIndex;
        }

        // End of frame: everything not kept by DontDestroyOnLoad goes, then the host builds the new scene.
        internal static void LoadPending()
        {
            if (pending < 0)
                return;
            int index = pending;
            pending = -1;
            foreach (GameObject root in Engine.roots.ToArray())
            {
                if (!root.keep)
                    Object.Destroy(root);
            }
            active = new Scene(Engine.buildScenes[index], index);
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }

        internal static void Clear()
        {
            active = new Scene("", -1);
            pending = -1;
            sceneLoaded = null;
        }
    }
}
