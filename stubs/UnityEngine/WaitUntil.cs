// Stand-in for Unity's WaitUntil: a coroutine yielding it resumes (in the same frame, if it already
// holds) once the predicate is true; the predicate is checked once a frame.
using System;
using System.Collections;

namespace UnityEngine
{
    public sealed class WaitUntil : IEnumerator
    {
        private readonly Func<bool> m_Predicate;

        public WaitUntil(Func<bool> predicate)
        {
            m_Predicate = predicate;
        }

        // Still waiting while the predicate is false.
        bool IEnumerator.MoveNext()
        {
            return !m_Predicate();
        }

        object IEnumerator.Current
        {
            get { return null; }
        }

        void IEnumerator.Reset()
        {
            throw new NotSupportedException();
        }
    }
}
