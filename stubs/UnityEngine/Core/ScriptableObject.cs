// Stand-in for UnityEngine.ScriptableObject: a data asset; CreateInstance runs Awake and OnEnable.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        internal static readonly List<ScriptableObject> s_Live = new List<ScriptableObject>();

        public ScriptableObject() { s_Live.Add(this); }

        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            Cloner.InitSerialized(so, 0);
            Awaken(so);
            return so;
        }

        internal static void Awaken(ScriptableObject so)
        {
            Frames.Call(so, "Awake");
            Frames.Call(so, "OnEnable");
        }
    }
}
