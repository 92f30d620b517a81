// Stand-in for UnityEngine's Component and Behaviour: a part of a GameObject; Behaviour adds enabled, which sends OnEnable/OnDisable.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;
        internal bool m_Awoken, m_OnEnabled, m_Started;

        public GameObject gameObject => m_Destroyed ? throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.") : m_GameObject;
        public Transform transform => gameObject.m_Transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => gameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        internal bool m_EnabledFlag = true;

        public bool enabled
        {
            get => m_EnabledFlag;
            set
            {
                if (m_EnabledFlag == value) return;
                m_EnabledFlag = value;
                if (m_GameObject == null || m_Destroyed || !m_GameObject.activeInHierarchy) return;
                if (value) Frames.Activate(this); else Frames.Deactivate(this);
            }
        }

        public bool isActiveAndEnabled => m_EnabledFlag && m_GameObject != null && m_GameObject.activeInHierarchy;
    }
}
