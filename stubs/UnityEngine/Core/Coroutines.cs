// Stand-in for UnityEngine's coroutines and yield instructions: Coroutine, WaitForSeconds, WaitForSecondsRealtime, WaitForEndOfFrame, WaitForFixedUpdate, AsyncOperation; run by the Frames runner.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal string m_MethodName;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Done;
        internal int m_Phase, m_Frame;
        internal double m_Until;
        internal object m_Wait;

        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        double m_Until = -1;
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }

        public override bool keepWaiting
        {
            get
            {
                if (m_Until < 0) m_Until = Time.s_Unscaled + waitTime;
                if (Time.s_Unscaled < m_Until - Time.Eps) return true;
                m_Until = -1;
                return false;
            }
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;

        internal void Complete()
        {
            isDone = true;
            progress = 1f;
        }
    }

    static class Coroutines
    {
        internal const int Update = 0, Fixed = 1, EndOfFrame = 2;
        static readonly List<Coroutine> s_All = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (!owner.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { m_Owner = owner, m_MethodName = name };
            co.m_Stack.Push(routine);
            s_All.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            while (!co.m_Done)
            {
                IEnumerator top = co.m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e, co.m_Owner); Finish(co); return; }
                if (co.m_Done) return;
                if (!more)
                {
                    co.m_Stack.Pop();
                    if (co.m_Stack.Count == 0)
                    {
                        Finish(co);
                        foreach (Coroutine waiter in s_All.ToArray())
                            if (waiter.m_Wait == co && !waiter.m_Owner.m_Destroyed) Advance(waiter);
                        return;
                    }
                    continue;
                }
                object y = top.Current;
                co.m_Frame = Time.s_Frame;
                co.m_Wait = y;
                co.m_Phase = Update;
                if (y is WaitForSeconds w) co.m_Until = Time.s_Time + w.m_Seconds;
                else if (y is WaitForFixedUpdate) co.m_Phase = Fixed;
                else if (y is WaitForEndOfFrame) co.m_Phase = EndOfFrame;
                else if (y is Coroutine c && c.m_Done) continue;
                else if (y is IEnumerator e) { co.m_Stack.Push(e); continue; }
                return;
            }
        }

        static bool Ready(Coroutine co, int phase)
        {
            if (co.m_Phase != phase || phase == Update && co.m_Frame == Time.s_Frame) return false;
            switch (co.m_Wait)
            {
                case WaitForSeconds _: return Time.s_Time >= co.m_Until - Time.Eps;
                case Coroutine c: return c.m_Done;
                case AsyncOperation op: return op.isDone;
                default: return true;
            }
        }

        internal static void Resume(int phase)
        {
            foreach (Coroutine co in s_All.ToArray())
            {
                if (co.m_Done) continue;
                if (co.m_Owner.m_Destroyed || !co.m_Owner.m_GameObject.activeInHierarchy) Finish(co);
                else if (Ready(co, phase)) Advance(co);
            }
        }

        static void Finish(Coroutine co)
        {
            co.m_Done = true;
            s_All.Remove(co);
        }

        internal static void Stop(Coroutine co) { if (co != null) Finish(co); }

        internal static void StopWhere(Func<Coroutine, bool> match)
        {
            foreach (Coroutine co in s_All.ToArray()) if (match(co)) Finish(co);
        }

        internal static void Clear() => s_All.Clear();
    }
}
