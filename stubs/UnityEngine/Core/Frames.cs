// The engine stand-in's frame runner (no Unity counterpart): the host calls Step/Run/RunUntil; it sends the messages in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Frames
    {
        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static readonly List<Component> s_Components = new List<Component>();
        internal static readonly List<(MonoBehaviour owner, string method, double time)> s_Invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<Object> s_Destroys = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> s_Messages = new Dictionary<(Type, string), MethodInfo>();
        static readonly Dictionary<Type, int> s_Orders = new Dictionary<Type, int>();

        public static bool QuitRequested { get; internal set; }

        static readonly MainThreadContext s_Context = new MainThreadContext();

        public static void Step()
        {
            SynchronizationContext.SetSynchronizationContext(s_Context);
            Input.NextFrame();
            Time.s_Frame++;
            // Both clocks advance by the fixed FrameStep, with game time scaled by timeScale,
            // instead of the measured wall-clock time Unity uses, so runs repeat exactly.
            Time.s_Unscaled += Time.FrameStep;
            Time.s_Time += Time.FrameStep * Time.timeScale;
            SceneManager.Progress();
            foreach (Component c in Ordered()) if (c.m_OnEnabled && !c.m_Destroyed) EnsureStarted(c);
            // The catch-up loop runs as many fixed steps as the accumulated game time allows;
            // Unity also caps this per frame with Time.maximumDeltaTime, which is not applied
            // here.
            while (Time.s_FixedTime + Time.fixedDeltaTime <= Time.s_Time + Time.Eps)
            {
                Time.s_FixedTime += Time.fixedDeltaTime;
                Time.s_InFixed = true;
                try
                {
                    Each("FixedUpdate");
                    foreach (Rigidbody body in s_Components.OfType<Rigidbody>().ToArray()) if (!body.m_Destroyed) body.Simulate(Time.fixedDeltaTime);
                    Coroutines.Resume(Coroutines.Fixed);
                }
                finally { Time.s_InFixed = false; }
            }
            Each("Update");
            Coroutines.Resume(Coroutines.Update);
            s_Context.RunPosted();
            RunInvokes();
            Each("LateUpdate");
            // Unity renders cameras and calls OnGUI between LateUpdate and the end-of-frame
            // resumes; this loop has no render phase.
            Coroutines.Resume(Coroutines.EndOfFrame);
            ProcessDestroys();
        }

        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++) Step();
        }

        public static bool RunUntil(Func<bool> done, int maxFrames)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (done()) return true;
                Step();
            }
            return done();
        }

        public static void Reset()
        {
            foreach (GameObject go in s_Objects.ToArray()) if (!go.m_Destroyed && go.m_Transform.m_Parent == null) DestroyNow(go);
            foreach (ScriptableObject so in ScriptableObject.s_Live.ToArray()) DestroyNow(so);
            s_Objects.Clear();
            s_Components.Clear();
            s_Invokes.Clear();
            s_Destroys.Clear();
            Coroutines.Clear();
            SceneManager.ResetScenes();
            Time.ResetTime();
            Input.ResetState();
            Screen.ResetScreen();
            PlayerPrefs.s_Path = null;
            QuitRequested = false;
        }

        static int Order(Type type)
        {
            if (!s_Orders.TryGetValue(type, out int order))
                s_Orders[type] = order = type.GetCustomAttribute<DefaultExecutionOrder>()?.order ?? 0;
            return order;
        }

        /// <summary>
        /// OrderBy is stable, so components with equal execution order run in list order, which is
        /// the order they were added; Unity leaves that order unspecified.
        /// </summary>
        static Component[] Ordered() => s_Components.OrderBy(c => Order(c.GetType())).ToArray();

        static void Each(string message)
        {
            foreach (Component c in Ordered())
            {
                if (!c.m_OnEnabled || c.m_Destroyed) continue;
                EnsureStarted(c);
                if (!c.m_OnEnabled || c.m_Destroyed) continue;
                MethodInfo m = Message(c.GetType(), message);
                if (m != null) Invoke(c, m, null);
            }
        }

        static void EnsureStarted(Component c)
        {
            if (c.m_Started) return;
            c.m_Started = true;
            Call(c, "Start");
        }

        static void RunInvokes()
        {
            var due = s_Invokes.Where(i => i.time <= Time.s_Time + Time.Eps).ToList();
            s_Invokes.RemoveAll(i => i.time <= Time.s_Time + Time.Eps);
            foreach (var (owner, method, _) in due)
            {
                if (owner.m_Destroyed) continue;
                MethodInfo m = FindMethod(owner.GetType(), method, null);
                if (m == null) Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + method + " couldn't be called.");
                else Invoke(owner, m, null);
            }
        }

        internal static MethodInfo Message(Type type, string name)
        {
            if (!s_Messages.TryGetValue((type, name), out MethodInfo m))
                s_Messages[(type, name)] = m = FindMethod(type, name, null);
            return m;
        }

        internal static MethodInfo FindMethod(Type type, string name, object arg)
        {
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0 || ps.Length == 1 && arg != null && ps[0].ParameterType.IsInstanceOfType(arg)) return m;
                }
            return null;
        }

        internal static object Call(Object target, string message)
        {
            MethodInfo m = Message(target.GetType(), message);
            return m == null ? null : Invoke(target, m, null);
        }

        internal static object Invoke(Object target, MethodInfo m, object[] args)
        {
            try
            {
                object r = m.Invoke(target, args);
                if (r is IEnumerator e && target is MonoBehaviour mb) Coroutines.Start(mb, e, m.Name);
                return r;
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException, target);
                return null;
            }
        }

        internal static void Activate(Component c)
        {
            if (!c.m_Awoken)
            {
                c.m_Awoken = true;
                Call(c, "Awake");
            }
            if (c.m_Destroyed || c.m_OnEnabled || c is Behaviour b && !b.m_EnabledFlag || !c.m_GameObject.activeInHierarchy) return;
            c.m_OnEnabled = true;
            Call(c, "OnEnable");
        }

        internal static void Deactivate(Component c)
        {
            if (!c.m_OnEnabled) return;
            c.m_OnEnabled = false;
            Call(c, "OnDisable");
        }

        internal static void Propagate(GameObject go, bool active)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c.m_Destroyed || go.activeInHierarchy != active) continue;
                if (active) Activate(c); else Deactivate(c);
            }
            if (!active) Coroutines.StopWhere(co => co.m_Owner.m_GameObject == go);
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
                if (child.m_GameObject.m_ActiveSelf) Propagate(child.m_GameObject, active);
        }

        internal static List<GameObject> Roots(SceneData scene) =>
            s_Objects.Where(go => !go.m_Destroyed && go.m_Transform.m_Parent == null && go.m_Scene == scene).ToList();

        static void ProcessDestroys()
        {
            while (s_Destroys.Count > 0)
            {
                Object[] due = s_Destroys.ToArray();
                s_Destroys.Clear();
                foreach (Object obj in due) DestroyNow(obj);
            }
            Purge();
        }

        internal static void Purge()
        {
            s_Objects.RemoveAll(o => o.m_Destroyed);
            s_Components.RemoveAll(c => c.m_Destroyed);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            switch (obj)
            {
                case GameObject go:
                    DisableTree(go);
                    DestroyTree(go);
                    go.m_Transform.m_Parent?.m_Children.Remove(go.m_Transform);
                    break;
                case Transform t:
                    Debug.LogError("Can't destroy Transform component of '" + t.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
                    break;
                case Component c:
                    Deactivate(c);
                    if (c.m_Awoken) Call(c, "OnDestroy");
                    c.m_Destroyed = true;
                    Coroutines.StopWhere(co => co.m_Owner == c);
                    c.m_GameObject.m_Components.Remove(c);
                    break;
                case ScriptableObject so:
                    Call(so, "OnDisable");
                    Call(so, "OnDestroy");
                    so.m_Destroyed = true;
                    ScriptableObject.s_Live.Remove(so);
                    break;
                default:
                    obj.m_Destroyed = true;
                    break;
            }
        }

        static void DisableTree(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray()) Deactivate(c);
            foreach (Transform child in go.m_Transform.m_Children.ToArray()) DisableTree(child.m_GameObject);
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
                if (c.m_Awoken && !c.m_Destroyed && !(c is Transform)) Call(c, "OnDestroy");
            foreach (Transform child in go.m_Transform.m_Children.ToArray()) DestroyTree(child.m_GameObject);
            foreach (Component c in go.m_Components) c.m_Destroyed = true;
            Coroutines.StopWhere(co => co.m_Owner.m_GameObject == go);
            go.m_Destroyed = true;
        }

        // As in Unity, async continuations posted from the main thread run on it during the next frame.
        sealed class MainThreadContext : SynchronizationContext
        {
            readonly System.Collections.Concurrent.ConcurrentQueue<(SendOrPostCallback, object)> m_Posted = new System.Collections.Concurrent.ConcurrentQueue<(SendOrPostCallback, object)>();

            public override void Post(SendOrPostCallback d, object state) => m_Posted.Enqueue((d, state));

            internal void RunPosted()
            {
                for (int n = m_Posted.Count; n > 0 && m_Posted.TryDequeue(out var work); n--)
                {
                    try { work.Item1(work.Item2); }
                    catch (Exception e) { Debug.LogException(e); }
                }
            }
        }
    }
}
