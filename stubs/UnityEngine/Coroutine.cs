// Stand-in for Unity's Coroutine: a routine started by MonoBehaviour.StartCoroutine, stepped by the
// frame loop (Engine). What it yields decides when it goes on: null (or any other value) the next
// frame, WaitForSeconds after that much game time, WaitForEndOfFrame at the end of the frame, an
// AsyncOperation once done, a Coroutine once that one has finished, and any other IEnumerator (a
// nested routine, WaitUntil, WWW) runs inside this one until it ends.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait
        {
            None,
            NextFrame,
            Seconds,
            EndOfFrame,
            Async,
            Coroutine,
        }

        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        // Set when started by name.
        internal readonly string m_MethodName;
        internal bool m_Done;
        internal Wait m_Wait;
        // The frame of the last yield: a routine does not resume in the frame it yielded (but at its end).
        internal int m_YieldFrame;
        internal double m_ResumeTime;
        internal AsyncOperation m_Operation;

        private readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        // Coroutines waiting for this one to finish.
        private List<Coroutine> m_Waiters;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            m_Owner = owner;
            m_Routine = routine;
            m_MethodName = methodName;
            m_Stack.Push(routine);
        }

        // Runs the routine to its next yield (or its end).
        internal void Step()
        {
            m_Wait = Wait.None;
            while (!m_Done)
            {
                IEnumerator top = m_Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Messages.LogException(e);
                    Finish();
                    return;
                }
                if (m_Done)
                {
                    // Stopped from inside.
                    return;
                }
                if (!more)
                {
                    m_Stack.Pop();
                    if (m_Stack.Count == 0)
                    {
                        Finish();
                        return;
                    }
                    continue;
                }

                object yielded = top.Current;
                m_YieldFrame = Time.frameCount;
                if (yielded is Coroutine other)
                {
                    if (other.m_Done)
                    {
                        continue;
                    }
                    m_Wait = Wait.Coroutine;
                    if (other.m_Waiters == null)
                    {
                        other.m_Waiters = new List<Coroutine>();
                    }
                    other.m_Waiters.Add(this);
                }
                else if (yielded is WaitForSeconds seconds)
                {
                    m_Wait = Wait.Seconds;
                    m_ResumeTime = Time.s_Time + seconds.m_Seconds;
                }
                else if (yielded is WaitForEndOfFrame)
                {
                    m_Wait = Wait.EndOfFrame;
                }
                else if (yielded is AsyncOperation operation)
                {
                    m_Wait = Wait.Async;
                    m_Operation = operation;
                }
                else if (yielded is IEnumerator nested)
                {
                    m_Stack.Push(nested);
                    continue;
                }
                else
                {
                    m_Wait = Wait.NextFrame;
                }
                return;
            }
        }

        // Whether the frame loop should resume it now (in the pass after Update).
        internal bool Ready()
        {
            if (m_Done || m_YieldFrame >= Time.frameCount)
            {
                return false;
            }
            switch (m_Wait)
            {
                case Wait.NextFrame:
                    return true;
                case Wait.Seconds:
                    return Time.s_Time + 1e-6 >= m_ResumeTime;
                case Wait.Async:
                    return m_Operation.isDone;
                default:
                    return false;
            }
        }

        internal void Stop()
        {
            m_Done = true;
            m_Stack.Clear();
        }

        // Ended: the coroutines that yielded this one go on at once.
        private void Finish()
        {
            Stop();
            if (m_Waiters == null)
            {
                return;
            }
            foreach (Coroutine waiter in m_Waiters)
            {
                if (!waiter.m_Done && waiter.m_Wait == Wait.Coroutine)
                {
                    waiter.Step();
                }
            }
            m_Waiters = null;
        }
    }
}
