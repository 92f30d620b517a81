// Stand-in for UnityEngine.Object: names, instance ids, destroyed objects equal null; Instantiate, Destroy, Find.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextId;
        internal int m_InstanceID = NextId();
        internal bool m_Destroyed;
        internal string m_Name = "";

        public string name
        {
            get => this is Component c && c.m_GameObject != null ? c.m_GameObject.m_Name : m_Name;
            set { if (this is Component c && c.m_GameObject != null) c.m_GameObject.m_Name = value; else m_Name = value; }
        }

        internal static int NextId() => ++s_NextId;

        public int GetInstanceID() => m_InstanceID;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.m_Destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !IsNull(o);

        public override bool Equals(object other) => other is Object o ? this == o : other == null && m_Destroyed;

        public override int GetHashCode() => m_InstanceID;

        public override string ToString() => m_Destroyed ? "null" : name + " (" + GetType().FullName + ")";

        public static Object Instantiate(Object original) => Cloner.Clone(original, null, false, null);
        public static Object Instantiate(Object original, Transform parent) => Cloner.Clone(original, parent, false, null);
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) => Cloner.Clone(original, parent, instantiateInWorldSpace, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Cloner.Clone(original, null, true, (position, rotation));
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) => Cloner.Clone(original, parent, true, (position, rotation));
        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Instantiate((Object)original, parent);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Instantiate((Object)original, parent, worldPositionStays);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Instantiate((Object)original, position, rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Instantiate((Object)original, position, rotation, parent);

        public static void Destroy(Object obj) { if (!IsNull(obj)) Frames.s_Destroys.Add(obj); }
        public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) Frames.DestroyNow(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.m_GameObject;
            if (go == null) return;
            if (go.m_Transform.m_Parent != null) { Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects."); return; }
            go.m_Scene = SceneManagement.SceneManager.DontDestroyScene;
        }

        internal static IEnumerable<Object> FindAll(Type type, bool includeInactive)
        {
            foreach (GameObject go in Frames.s_Objects.ToArray())
            {
                if (go.m_Destroyed || !(includeInactive || go.activeInHierarchy)) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (Component c in go.m_Components.ToArray())
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
            }
            foreach (ScriptableObject so in ScriptableObject.s_Live.ToArray())
                if (type.IsInstanceOfType(so)) yield return so;
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindAll(typeof(T), false).FirstOrDefault();
        public static Object FindObjectOfType(Type type) => FindAll(type, false).FirstOrDefault();
        public static T FindFirstObjectByType<T>() where T : Object => FindObjectOfType<T>();
        public static T[] FindObjectsOfType<T>() where T : Object => FindAll(typeof(T), false).Cast<T>().ToArray();
        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object => FindAll(typeof(T), includeInactive).Cast<T>().ToArray();
        public static Object[] FindObjectsOfType(Type type) => FindAll(type, false).ToArray();
        /// <summary>
        /// The sort mode is ignored in this stub, so results always come in scene order; Unity
        /// sorts by instance id when asked for FindObjectsSortMode.InstanceID.
        /// </summary>
        public static T[] FindObjectsByType<T>(FindObjectsSortMode sortMode) where T : Object => FindObjectsOfType<T>();
    }

    public enum FindObjectsSortMode { None, InstanceID }
}
