// Stand-in for Unity's player loop (no Unity class by this name): the host (the Player, the tests)
// runs the game one frame at a time with Engine.RunFrame. It keeps the scene's root objects, the
// behaviours, coroutines, delayed calls and destroys, and calls the messages in Unity's order.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        private sealed class Invocation
        {
            internal MonoBehaviour owner;
            internal string methodName;
            internal double time;
            internal int frame;
        }

        private sealed class PendingDestroy
        {
            internal Object obj;
            internal double time;
        }

        private sealed class PendingScene
        {
            internal string name;
            internal AsyncOperation operation;
        }

        private static readonly List<GameObject> roots = new List<GameObject>();
        // Every behaviour in the scene, oldest first: the order of their messages.
        private static readonly List<Behaviour> behaviours = new List<Behaviour>();
        // Awoken, waiting for Start (held while disabled).
        private static readonly List<Behaviour> startQueue = new List<Behaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Invocation> invocations = new List<Invocation>();
        private static readonly List<PendingDestroy> destroyQueue = new List<PendingDestroy>();
        private static readonly List<PendingScene> sceneQueue = new List<PendingScene>();

        /// <summary>The scene's root objects, in order (a copy).</summary>
        public static IEnumerable<GameObject> Roots
        {
            get { return roots.ToArray(); }
        }

        /// <summary>
        /// Runs one frame of deltaTime seconds: a scene load asked for, pending Starts, FixedUpdate for
        /// each 1/60 s step of elapsed game time, Update, due Invokes, coroutines, LateUpdate, OnGUI,
        /// end-of-frame coroutines, due destroys; then Input's one-frame states end.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.s_FrameCount++;
            Time.s_DeltaTime = deltaTime;
            Time.s_Time += deltaTime;

            LoadPendingScenes();
            RunStarts();
            double step = Time.fixedDeltaTime;
            // Every whole fixed step of elapsed game time runs in this frame, with no limit on how
            // many, unlike Unity, which bounds a frame's catch-up by Time.maximumDeltaTime; a 1 s
            // frame at 1/60 s steps gives 60 FixedUpdate rounds here.
            while (Time.s_FixedTime + step <= Time.s_Time + 1e-6)
            {
                Time.s_FixedTime += step;
                Time.s_InFixedStep = true;
                try
                {
                    CallAll(m => m.FixedUpdate);
                }
                finally
                {
                    Time.s_InFixedStep = false;
                }
                RunStarts();
            }
            CallAll(m => m.Update);
            RunInvocations();
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.Ready())
                {
                    coroutine.Step();
                }
            }
            CallAll(m => m.LateUpdate);
            // OnGUI is called once per frame here, for every running behaviour, unlike Unity,
            // which calls it once for each GUI event (at least a layout and a repaint pass), so a
            // Button click is seen in a single call.
            CallAll(m => m.OnGUI);
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (!coroutine.m_Done && coroutine.m_Wait == Coroutine.Wait.EndOfFrame)
                {
                    coroutine.Step();
                }
            }
            RunDestroys();
            behaviours.RemoveAll(b => b.m_Destroyed);
            coroutines.RemoveAll(c => c.m_Done);
            Input.EndFrame();
        }

        /// <summary>Destroys every object (OnDisable, OnDestroy) and clears the queues and the time: for tests.</summary>
        public static void Reset()
        {
            foreach (GameObject root in roots.ToArray())
            {
                DestroyNow(root);
            }
            roots.Clear();
            behaviours.Clear();
            startQueue.Clear();
            foreach (Coroutine coroutine in coroutines)
            {
                coroutine.Stop();
            }
            coroutines.Clear();
            invocations.Clear();
            destroyQueue.Clear();
            sceneQueue.Clear();
            Resources.ClearCache();
            Time.s_Time = 0;
            Time.s_FixedTime = 0;
            Time.s_DeltaTime = 0f;
            Time.s_FrameCount = 0;
            Time.s_InFixedStep = false;
        }

        /// <summary>
        /// Builds the objects of a file in the prefab format into the scene (each object at depth 0 is
        /// a root) and wakes them. For the host's scene loader (SceneManager.sceneLoader).
        /// </summary>
        public static GameObject[] LoadSceneFile(string path)
        {
            List<GameObject> loaded = PrefabReader.Read(path);
            foreach (GameObject root in loaded)
            {
                GameObject.EnterScene(root);
                AddRoot(root);
            }
            foreach (GameObject root in loaded)
            {
                if (root.activeInScene)
                {
                    GameObject.Activate(root);
                }
            }
            return loaded.ToArray();
        }

        private static void CallAll(Func<Messages, MethodInfo> message)
        {
            foreach (Behaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.m_Running && behaviour.m_Started && !behaviour.m_Destroyed)
                {
                    Messages.Call(behaviour, message(Messages.Of(behaviour)));
                }
            }
        }

        // Start for each awoken behaviour now enabled on an active object, in the order they woke.
        private static void RunStarts()
        {
            for (int i = 0; i < startQueue.Count;)
            {
                Behaviour behaviour = startQueue[i];
                if (behaviour.m_Destroyed)
                {
                    startQueue.RemoveAt(i);
                }
                else if (behaviour.m_Running)
                {
                    startQueue.RemoveAt(i);
                    behaviour.m_Started = true;
                    Messages.Call(behaviour, Messages.Of(behaviour).Start);
                }
                else
                {
                    i++;
                }
            }
        }

        private static void RunInvocations()
        {
            List<Invocation> due = invocations.FindAll(i => i.frame < Time.s_FrameCount && i.time <= Time.s_Time + 1e-6);
            due.Sort((a, b) => a.time.CompareTo(b.time));
            foreach (Invocation invocation in due)
            {
                // Cancelled by an earlier one?
                if (!invocations.Remove(invocation) || invocation.owner.m_Destroyed)
                {
                    continue;
                }
                MethodInfo method = Messages.Find(invocation.owner.GetType(), invocation.methodName, 0);
                if (method == null)
                {
                    Debug.LogError("Trying to Invoke method: " + invocation.owner.GetType().Name + "." + invocation.methodName + " couldn't be called.");
                    continue;
                }
                Messages.Invoke(invocation.owner, method, null);
            }
        }

        private static void RunDestroys()
        {
            for (int i = 0; i < destroyQueue.Count;)
            {
                PendingDestroy pending = destroyQueue[i];
                if (pending.time <= Time.s_Time + 1e-6)
                {
                    destroyQueue.RemoveAt(i);
                    DestroyNow(pending.obj);
                }
                else
                {
                    i++;
                }
            }
        }

        // A scene load asked for by SceneManager: the old scene's objects go (not those kept by
        // DontDestroyOnLoad), the host's loader builds the new one.
        private static void LoadPendingScenes()
        {
            while (sceneQueue.Count > 0)
            {
                PendingScene pending = sceneQueue[0];
                sceneQueue.RemoveAt(0);
                foreach (GameObject root in roots.ToArray())
                {
                    if (!root.m_DontDestroyOnLoad)
                    {
                        DestroyNow(root);
                    }
                }
                SceneManager.sceneLoader(pending.name);
                pending.operation.isDone = true;
            }
        }

        internal static void QueueSceneLoad(string sceneName, AsyncOperation operation)
        {
            sceneQueue.Add(new PendingScene { name = sceneName, operation = operation });
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            destroyQueue.Add(new PendingDestroy { obj = obj, time = Time.s_Time + delay });
        }

        // Destroys at once: OnDisable where running, OnDestroy where awoken, children too.
        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed)
            {
                return;
            }
            GameObject owner = obj as GameObject ?? (obj as Component)?.m_GameObject;
            if (owner != null && !owner.m_InScene)
            {
                Debug.LogError("Destroying assets is not permitted to avoid data loss.");
                return;
            }
            if (obj is GameObject go)
            {
                if (go.activeInScene)
                {
                    GameObject.Deactivate(go);
                }
                DestroyTree(go);
                Transform parent = go.m_Transform.m_Parent;
                if (parent != null)
                {
                    parent.m_Children.Remove(go.m_Transform);
                }
                else
                {
                    roots.Remove(go);
                }
            }
            else if (obj is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead. Destroying the transform component is not allowed.");
            }
            else if (obj is Component component)
            {
                DestroyComponent(component);
                component.m_GameObject.m_Components.Remove(component);
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        private static void DestroyTree(GameObject go)
        {
            foreach (Component component in go.m_Components.ToArray())
            {
                DestroyComponent(component);
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                DestroyTree(child.m_GameObject);
            }
            go.m_Destroyed = true;
        }

        private static void DestroyComponent(Component component)
        {
            if (component is Behaviour behaviour)
            {
                behaviour.Deactivate();
                if (behaviour.m_Awoken)
                {
                    Messages.Call(behaviour, Messages.Of(behaviour).OnDestroy);
                }
                if (behaviour is MonoBehaviour mono)
                {
                    StopCoroutines(mono, c => true);
                    CancelInvokes(mono, null);
                }
            }
            component.m_Destroyed = true;
        }

        internal static List<GameObject> RootList()
        {
            return roots;
        }

        internal static void AddRoot(GameObject go)
        {
            if (go.m_InScene && !roots.Contains(go))
            {
                roots.Add(go);
            }
        }

        internal static void RemoveRoot(GameObject go)
        {
            roots.Remove(go);
        }

        internal static void MoveRoot(GameObject go, int index)
        {
            if (roots.Remove(go))
            {
                roots.Insert(index < 0 ? 0 : index > roots.Count ? roots.Count : index, go);
            }
        }

        internal static void AddBehaviour(Behaviour behaviour)
        {
            behaviours.Add(behaviour);
        }

        internal static void QueueStart(Behaviour behaviour)
        {
            startQueue.Add(behaviour);
        }

        internal static void AddCoroutine(Coroutine coroutine)
        {
            coroutines.Add(coroutine);
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine coroutine in coroutines)
            {
                if (coroutine.m_Owner == (object)owner && !coroutine.m_Done && match(coroutine))
                {
                    coroutine.Stop();
                }
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string methodName, float delay)
        {
            invocations.Add(new Invocation { owner = owner, methodName = methodName, time = Time.s_Time + delay, frame = Time.s_FrameCount });
        }

        // methodName null: all of the owner's.
        internal static void CancelInvokes(MonoBehaviour owner, string methodName)
        {
            invocations.RemoveAll(i => i.owner == (object)owner && (methodName == null || i.methodName == methodName));
        }
    }
}
