// Stand-in for UnityEngine.Events (UnityEvent, UnityAction): listeners are kept in order and called on Invoke; Instantiate copies them, pointed at the copies.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

    // Instantiate copies an event's listeners as Unity copies a prefab's persistent calls: a call on an object of the
    // copied hierarchy goes to that object's copy.
    internal interface IListenerCopy
    {
        object CopyListeners(Func<Delegate, Delegate> retarget);
    }

    [Serializable]
    public class UnityEvent : IListenerCopy
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        object IListenerCopy.CopyListeners(Func<Delegate, Delegate> retarget)
        {
            var copy = (UnityEvent)Activator.CreateInstance(GetType(), true);
            foreach (UnityAction call in listeners) copy.listeners.Add((UnityAction)retarget(call));
            return copy;
        }

        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveListener(UnityAction call) { listeners.Remove(call); }
        public void RemoveAllListeners() { listeners.Clear(); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : IListenerCopy
    {
        private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        object IListenerCopy.CopyListeners(Func<Delegate, Delegate> retarget)
        {
            var copy = (UnityEvent<T0>)Activator.CreateInstance(GetType(), true);
            foreach (UnityAction<T0> call in listeners) copy.listeners.Add((UnityAction<T0>)retarget(call));
            return copy;
        }

        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { listeners.Remove(call); }
        public void RemoveAllListeners() { listeners.Clear(); }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray())
                call(arg0);
        }
    }
}
