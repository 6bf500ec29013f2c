// Stand-in for the Unity engine: scenes by name; loading gives an empty scene (scenes are not written), a Single load destroys what is not DontDestroyOnLoad;
// sceneLoaded tells the host, which may build the scene's objects; unloading a scene destroys the objects it holds.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.Headless;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Queues each scene load with its mode and AsyncOperation, and ProcessPending runs them in
    /// order: a Single load destroys the live roots not kept by DontDestroyOnLoad, sceneLoaded lets
    /// the host build objects, and the new roots are recorded under the scene's name so that
    /// UnloadSceneAsync can destroy them.
    /// </summary>
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    public struct Scene
    {
        internal string m_Name;

        public string name { get { return m_Name; } }

        /// <summary>
        /// Returns every live root not kept by DontDestroyOnLoad when this scene is the active one,
        /// and none otherwise; Unity returns only this scene's own roots.
        /// </summary>
        public GameObject[] GetRootGameObjects()
        {
            var list = new List<GameObject>();
            foreach (var go in Runtime.LiveObjects())
                if (go.m_Transform.m_Parent == null && !go.m_DontDestroy && m_Name == SceneManager.s_Active.m_Name) list.Add(go);
            return list.ToArray();
        }
    }

    public static class SceneManager
    {
        internal static Scene s_Active = new Scene { m_Name = "Main" };
        static readonly List<KeyValuePair<Scene, AsyncOperation>> s_Pending = new List<KeyValuePair<Scene, AsyncOperation>>();
        static readonly List<LoadSceneMode> s_PendingModes = new List<LoadSceneMode>();

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>
        /// Always 1, and GetSceneAt ignores its index; in Unity these count and index the scenes
        /// that are loaded.
        /// </summary>
        public static int sceneCount { get { return 1; } }

        public static Scene GetSceneAt(int index) { return s_Active; }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

        public static void LoadScene(string sceneName, LoadSceneMode mode) { Queue(new Scene { m_Name = sceneName }, mode); }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return Queue(new Scene { m_Name = sceneName }, mode); }

        // The root objects each loaded scene holds (those made as it loaded), destroyed when it is unloaded.
        static readonly Dictionary<string, List<GameObject>> s_Contents = new Dictionary<string, List<GameObject>>();

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            List<GameObject> content;
            if (s_Contents.TryGetValue(sceneName, out content))
            {
                s_Contents.Remove(sceneName);
                foreach (var go in content) Object.Destroy(go);
            }
            var op = new AsyncOperation();
            op.Complete();
            return op;
        }

        static AsyncOperation Queue(Scene scene, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            s_Pending.Add(new KeyValuePair<Scene, AsyncOperation>(scene, op));
            s_PendingModes.Add(mode);
            return op;
        }

        // Scene loads happen at the start of the next frame, as in Unity.
        internal static void ProcessPending()
        {
            while (s_Pending.Count > 0)
            {
                var item = s_Pending[0];
                var mode = s_PendingModes[0];
                s_Pending.RemoveAt(0);
                s_PendingModes.RemoveAt(0);
                if (mode == LoadSceneMode.Single)
                {
                    foreach (var go in Runtime.LiveObjects())
                        if (!go.m_Destroyed && go.m_Transform.m_Parent == null && !go.m_DontDestroy) Runtime.DestroyNow(go);
                    s_Active = item.Key;
                    Time.s_LevelLoadTime = Time.s_Time;
                }
                var before = new HashSet<GameObject>(Runtime.LiveObjects());
                if (sceneLoaded != null) sceneLoaded(item.Key, mode);
                s_Contents[item.Key.m_Name] = Runtime.LiveObjects().FindAll(go => go.m_Transform.m_Parent == null && !before.Contains(go));
                item.Value.Complete();
            }
        }

        internal static void Reset()
        {
            s_Pending.Clear();
            s_PendingModes.Clear();
            s_Contents.Clear();
            s_Active = new Scene { m_Name = "Main" };
        }
    }
}
