// Stand-in for UnityEngine.Events (UnityEvent, UnityAction): listeners are kept in order and called on Invoke.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

    // A listener that calls a method on an object is what a scene or prefab holds as a persistent call: Instantiate
    // copies those, pointed at the clones; other listeners stay with the original.
    internal interface IPersistentCalls
    {
        void CopyPersistentCalls(object clone, Dictionary<Object, Object> map);
    }

    static class PersistentCalls
    {
        internal static IEnumerable<T> Copy<T>(List<T> listeners, Dictionary<Object, Object> map) where T : Delegate =>
            listeners.Where(call => call.Target is Object).Select(call =>
                map.TryGetValue((Object)call.Target, out Object clone) ? (T)Delegate.CreateDelegate(typeof(T), clone, call.Method) : call);
    }

    [Serializable]
    public class UnityEvent : IPersistentCalls
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveListener(UnityAction call) { listeners.Remove(call); }
        public void RemoveAllListeners() { listeners.Clear(); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }

        void IPersistentCalls.CopyPersistentCalls(object clone, Dictionary<Object, Object> map) =>
            ((UnityEvent)clone).listeners.AddRange(PersistentCalls.Copy(listeners, map));
    }

    [Serializable]
    public class UnityEvent<T0> : IPersistentCalls
    {
        private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { listeners.Remove(call); }
        public void RemoveAllListeners() { listeners.Clear(); }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray())
                call(arg0);
        }

        void IPersistentCalls.CopyPersistentCalls(object clone, Dictionary<Object, Object> map) =>
            ((UnityEvent<T0>)clone).listeners.AddRange(PersistentCalls.Copy(listeners, map));
    }
}
