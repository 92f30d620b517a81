// Stand-in for UnityEngine.MonoBehaviour: script base; coroutines and Invoke run on the Frames runner.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// There is no check for an inactive object here; Unity logs an error and starts no
        /// coroutine then.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) => Coroutines.Start(this, routine, null);

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Frames.FindMethod(GetType(), methodName, null);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return Coroutines.Start(this, (IEnumerator)m.Invoke(this, null), methodName);
        }

        public void StopCoroutine(Coroutine routine) => Coroutines.Stop(routine);
        public void StopCoroutine(string methodName) => Coroutines.StopWhere(c => c.m_Owner == this && c.m_MethodName == methodName);
        public void StopAllCoroutines() => Coroutines.StopWhere(c => c.m_Owner == this);

        public void Invoke(string methodName, float time) => Frames.s_Invokes.Add((this, methodName, Time.s_Time + time));

        public static void print(object message) => Debug.Log(message);
    }
}
