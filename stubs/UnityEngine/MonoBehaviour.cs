// Stand-in for Unity's MonoBehaviour: the base of the game's scripts, with coroutines and delayed
// calls (Invoke) run by the frame loop (Engine) in game time.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine up to its first yield now, the rest in later frames. On an inactive
        /// object it is an error and nothing runs.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return StartCoroutine(routine, null);
        }

        /// <summary>Starts the IEnumerator method of that name; StopCoroutine(string) can stop it.</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            IEnumerator routine = Messages.Find(GetType(), methodName, 0)?.Invoke(this, null) as IEnumerator;
            if (routine == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return StartCoroutine(routine, methodName);
        }

        private Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            if (!m_GameObject.activeInScene)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine(this, routine, methodName);
            Engine.AddCoroutine(coroutine);
            coroutine.Step();
            return coroutine;
        }

        /// <summary>Stops the coroutines started by StartCoroutine(methodName).</summary>
        public void StopCoroutine(string methodName)
        {
            Engine.StopCoroutines(this, c => c.m_MethodName == methodName);
        }

        /// <summary>Stops the coroutine running that very enumerator (a new one from the same method does not match).</summary>
        public void StopCoroutine(IEnumerator routine)
        {
            Engine.StopCoroutines(this, c => c.m_Routine == routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            Engine.StopCoroutines(this, c => c == routine);
        }

        public void StopAllCoroutines()
        {
            Engine.StopCoroutines(this, c => true);
        }

        /// <summary>Calls the method of that name (no arguments) time seconds of game time later.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.AddInvoke(this, methodName, time);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.CancelInvokes(this, methodName);
        }

        // Deactivating the object also stops its coroutines.
        internal override void Deactivate()
        {
            base.Deactivate();
            StopAllCoroutines();
        }
    }
}
