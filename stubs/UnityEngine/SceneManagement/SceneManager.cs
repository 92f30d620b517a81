// Stand-in for UnityEngine.SceneManagement (Scene, SceneManager, LoadSceneMode): no scene files; a loaded scene holds what code creates.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    internal sealed class SceneData
    {
        public string name;
    }

    public struct Scene
    {
        readonly SceneData m_Data;
        internal Scene(SceneData data) { m_Data = data; }
        public string name => m_Data?.name;
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        public static readonly List<string> BuildScenes = new List<string>();

        static readonly List<(string name, AsyncOperation op)> s_Pending = new List<(string, AsyncOperation)>();
        static SceneData s_Active, s_DontDestroy;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        // The host's part (no Unity counterpart): creates a loaded scene's objects, as its scene file would, before
        // activeSceneChanged and sceneLoaded are raised.
        public static Action<Scene> sceneBuilder;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        internal static SceneData ActiveSceneData => s_Active ??= NewScene(BuildScenes.Count > 0 ? BuildScenes[0] : "SampleScene");
        internal static SceneData DontDestroyScene => s_DontDestroy ??= new SceneData { name = "DontDestroyOnLoad" };

        static SceneData NewScene(string name) => new SceneData { name = name };

        public static Scene GetActiveScene() => new Scene(ActiveSceneData);

        /// <summary>
        /// Any name is queued here, even one not in BuildScenes, while Unity logs an error and
        /// loads nothing.
        /// </summary>
        public static void LoadScene(string sceneName) => s_Pending.Add((sceneName, null));

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= BuildScenes.Count)
                Debug.LogError("Scene with build index: " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings.");
            else LoadScene(BuildScenes[sceneBuildIndex]);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            s_Pending.Add((sceneName, op));
            return op;
        }

        internal static void Progress()
        {
            while (s_Pending.Count > 0)
            {
                var (name, op) = s_Pending[0];
                // Progress rises by a fixed 0.3 per call, reaching 0.9 on the third, not with real
                // loading work as in Unity.
                if (op != null && op.progress < 0.9f) { op.progress = Math.Min(0.9f, op.progress + 0.3f); return; }
                if (op != null && !op.allowSceneActivation) return;
                s_Pending.RemoveAt(0);
                Load(name);
                op?.Complete();
            }
        }

        static void Load(string name)
        {
            foreach (GameObject go in Frames.s_Objects.ToArray())
                if (!go.m_Destroyed && go.m_Transform.m_Parent == null && go.m_Scene != s_DontDestroy) Frames.DestroyNow(go);
            Frames.Purge();
            Scene old = new Scene(s_Active), scene = new Scene(s_Active = NewScene(name));
            sceneBuilder?.Invoke(scene);
            Raise(activeSceneChanged, d => ((UnityAction<Scene, Scene>)d)(old, scene));
            Raise(sceneLoaded, d => ((UnityAction<Scene, LoadSceneMode>)d)(scene, LoadSceneMode.Single));
        }

        static void Raise(Delegate handlers, Action<Delegate> call)
        {
            if (handlers == null) return;
            foreach (Delegate d in handlers.GetInvocationList())
                try { call(d); }
                catch (Exception e) { Debug.LogException(e); }
        }

        internal static void ResetScenes()
        {
            s_Pending.Clear();
            s_Active = null;
        }
    }
}
