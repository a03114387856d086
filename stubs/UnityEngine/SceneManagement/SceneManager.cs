// Stand-in for Unity's SceneManager. There are no scene files: the host registers each scene by
// name with a method that builds its objects. Loading destroys the current scene (but objects kept
// with DontDestroyOnLoad), builds the new one, then wakes it object by object in hierarchy order,
// so every field is wired before any Awake.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> s_Builders = new Dictionary<string, Action>();
        private static string s_Active = "";

        public static void RegisterScene(string sceneName, Action build)
        {
            s_Builders[sceneName] = build;
        }

        public static Scene GetActiveScene()
        {
            Scene s = new Scene();
            s.name = s_Active;
            return s;
        }

        public static void LoadScene(string sceneName)
        {
            Action build;
            if (!s_Builders.TryGetValue(sceneName, out build))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been registered.");
                return;
            }
            s_Active = sceneName;
            Engine.LoadScene(build);
        }

        /// <summary>
        /// Progress climbs to 0.9 over three frames; the scene loads on the frame after
        /// allowSceneActivation is true.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation();
            Engine.AddSceneLoad(op, () => LoadScene(sceneName));
            return op;
        }

        internal static void Clear()
        {
            s_Active = "";
        }
    }
}
