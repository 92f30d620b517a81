// Stand-in for UnityEngine.GameObject: components, active state, tag, layer, scene; Find by name, path or tag.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        internal SceneData m_Scene;
        string m_Tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true, false) { }
        public GameObject(string name, params Type[] components) : this(name, true, components.Contains(typeof(RectTransform)))
        {
            foreach (Type t in components) AddComponent(t);
        }

        internal GameObject(string name, bool active, bool rect)
        {
            m_Name = name;
            m_ActiveSelf = active;
            m_Scene = SceneManager.ActiveSceneData;
            m_Transform = rect ? new RectTransform() : new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            Frames.s_Objects.Add(this);
        }

        public Transform transform => m_Transform;
        public GameObject gameObject => this;
        /// <summary>
        /// Any int is stored; Unity logs an error for a layer outside 0 to 31.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is accepted; Unity throws a UnityException when the tag is not defined in the
        /// tag manager.
        /// </summary>
        public string tag { get => m_Tag; set => m_Tag = value; }
        public bool CompareTag(string tag) => m_Tag == tag;
        public bool activeSelf => m_ActiveSelf;
        public bool activeInHierarchy => m_ActiveSelf && (m_Transform.m_Parent == null || m_Transform.m_Parent.m_GameObject.activeInHierarchy);
        public Scene scene => new Scene(m_Transform.root.m_GameObject.m_Scene);

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            if (was != activeInHierarchy) Frames.Propagate(this, !was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (m_Destroyed) return null;
            if (type == typeof(RectTransform)) return MakeRect();
            if (type == typeof(Transform)) return m_Transform;
            foreach (RequireComponent req in type.GetCustomAttributes<RequireComponent>(true))
                if (!req.m_Type0.IsAbstract && GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
            Component c = AddRaw(type);
            if (activeInHierarchy) Frames.Activate(c);
            return c;
        }

        internal Component AddRaw(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Cloner.InitSerialized(c, 0);
            c.m_GameObject = this;
            m_Components.Add(c);
            Frames.s_Components.Add(c);
            return c;
        }

        RectTransform MakeRect()
        {
            if (m_Transform is RectTransform r) return r;
            Transform old = m_Transform;
            var rt = new RectTransform { m_GameObject = this };
            rt.m_LocalPosition = old.m_LocalPosition; rt.m_LocalRotation = old.m_LocalRotation; rt.m_LocalScale = old.m_LocalScale;
            rt.m_Parent = old.m_Parent;
            if (old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = rt;
            foreach (Transform child in old.m_Children) { child.m_Parent = rt; rt.m_Children.Add(child); }
            old.m_Children.Clear();
            old.m_Destroyed = true;
            m_Components[0] = rt;
            m_Transform = rt;
            return rt;
        }

        internal Component GetComponent(Type type) => m_Components.FirstOrDefault(c => !c.m_Destroyed && type.IsInstanceOfType(c));
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        public T[] GetComponents<T>() => m_Components.Where(c => !c.m_Destroyed && c is T).Cast<T>().ToArray();

        IEnumerable<GameObject> Descendants(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            yield return this;
            foreach (Transform child in m_Transform.m_Children.ToArray())
                foreach (GameObject go in child.m_GameObject.Descendants(includeInactive)) yield return go;
        }

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>(false).FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => Descendants(includeInactive).SelectMany(go => go.GetComponents<T>()).ToArray();

        public T GetComponentInParent<T>() => GetComponentInParent<T>(false);
        public T GetComponentInParent<T>(bool includeInactive) => GetComponentsInParent<T>(includeInactive).FirstOrDefault();
        T[] GetComponentsInParent<T>(bool includeInactive)
        {
            var list = new List<T>();
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
                if (includeInactive || t.m_GameObject.activeInHierarchy) list.AddRange(t.m_GameObject.GetComponents<T>());
            return list.ToArray();
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool found = false;
            foreach (Component c in m_Components.ToArray())
            {
                if (c.m_Destroyed) continue;
                MethodInfo m = Frames.FindMethod(c.GetType(), methodName, value);
                if (m == null) continue;
                found = true;
                Frames.Invoke(c, m, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            if (!found && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        static IEnumerable<GameObject> Live => Frames.s_Objects.ToArray().Where(go => !go.m_Destroyed && go.activeInHierarchy);

        public static GameObject Find(string name)
        {
            if (!name.Contains('/')) return Live.FirstOrDefault(go => go.m_Name == name);
            string[] parts = name.Trim('/').Split('/');
            return Live.FirstOrDefault(go =>
            {
                Transform t = go.m_Transform;
                for (int i = parts.Length - 1; i >= 0; i--, t = t.m_Parent)
                    if (t == null || t.m_GameObject.m_Name != parts[i]) return false;
                return !name.StartsWith("/") || t == null;
            });
        }

        /// <summary>
        /// An undefined tag matches nothing here and gives null, or an empty array in the method
        /// below; Unity throws a UnityException for it.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Live.FirstOrDefault(go => go.m_Tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Live.Where(go => go.m_Tag == tag).ToArray();
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
