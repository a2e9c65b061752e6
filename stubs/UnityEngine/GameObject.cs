// Stand-in for Unity's GameObject: a named node of the scene with a Transform and components. Being
// active in the hierarchy drives its behaviours' Awake, OnEnable and OnDisable. Prefab templates
// (Resources.Load) are game objects that are not in the scene: nothing of them runs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal Transform m_Transform;
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        // False for prefab templates: they keep their state but never run.
        internal bool m_InScene;
        internal bool m_DontDestroyOnLoad;
        private string m_Tag = "Untagged";
        private int m_Layer;
        private bool m_IsStatic;

        public GameObject(string name) : this(name, typeof(Transform))
        {
            m_InScene = true;
            Engine.AddRoot(this);
        }

        // A template object (not in the scene), with a Transform or RectTransform.
        internal GameObject(string name, Type transformType)
        {
            m_Name = name;
            m_Transform = (Transform)Activator.CreateInstance(transformType, true);
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        // Unity's: the object itself.
        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        // Active itself and under active parents (for a template: as the prefab has it).
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                {
                    if (!t.m_GameObject.m_ActiveSelf)
                    {
                        return false;
                    }
                }
                return !m_Destroyed;
            }
        }

        // Unity's old name: reads activeInHierarchy, sets like SetActive.
        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        public string tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }

        public int layer
        {
            get { return m_Layer; }
            set { m_Layer = value; }
        }

        // The editor's static flag; nothing is batched here.
        public bool isStatic
        {
            get { return m_IsStatic; }
            set { m_IsStatic = value; }
        }

        // Active in the running scene: its behaviours get their messages.
        internal bool activeInScene
        {
            get { return m_InScene && activeInHierarchy; }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
            {
                return;
            }
            bool was = activeInScene;
            m_ActiveSelf = value;
            bool now = activeInScene;
            if (!was && now)
            {
                Activate(this);
            }
            else if (was && !now)
            {
                Deactivate(this);
            }
        }

        /// <summary>The first active object with that name, or with a path "root/child/..." from a root.</summary>
        public static GameObject Find(string name)
        {
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            foreach (GameObject root in Engine.RootList())
            {
                if (slash >= 0)
                {
                    if (root.m_Name == path.Substring(0, slash))
                    {
                        Transform found = root.m_Transform.Find(path.Substring(slash + 1));
                        if (found != null && found.m_GameObject.activeInHierarchy)
                        {
                            return found.m_GameObject;
                        }
                    }
                }
                else
                {
                    GameObject found = FindActive(root, name);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        private static GameObject FindActive(GameObject go, string name)
        {
            if (!go.m_ActiveSelf)
            {
                return null;
            }
            if (go.m_Name == name)
            {
                return go;
            }
            foreach (Transform child in go.m_Transform.m_Children)
            {
                GameObject found = FindActive(child.m_GameObject, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>Adds the component (and first those it requires); on an active object it wakes at once.</summary>
        public Component AddComponent(Type componentType)
        {
            AddRequired(componentType);
            return Attach(componentType, true);
        }

        // The components a [RequireComponent] names that the object lacks.
        internal void AddRequired(Type componentType)
        {
            foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (require.m_Type0 != null && GetComponent(require.m_Type0) == null)
                {
                    AddComponent(require.m_Type0);
                }
            }
        }

        // Creates the component on this object; wake = run Awake/OnEnable now if the object is active.
        internal Component Attach(Type componentType, bool wake)
        {
            Component component = (Component)Activator.CreateInstance(componentType, true);
            component.m_GameObject = this;
            m_Components.Add(component);
            if (m_InScene && component is Behaviour behaviour)
            {
                Engine.AddBehaviour(behaviour);
                if (wake && activeInScene)
                {
                    behaviour.Activate();
                }
            }
            return component;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in m_Components)
            {
                if (type.IsInstanceOfType(component))
                {
                    return component;
                }
            }
            return null;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in m_Components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component component in m_Components)
            {
                if (component is T t)
                {
                    found.Add(t);
                }
            }
            return found.ToArray();
        }

        /// <summary>On this object or below it, depth first; only active objects unless includeInactive.</summary>
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] found = GetComponentsInChildren<T>(includeInactive);
            return found.Length > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            if (includeInactive || activeInHierarchy)
            {
                CollectInChildren(this, includeInactive, found);
            }
            return found.ToArray();
        }

        private static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> found)
        {
            foreach (Component component in go.m_Components)
            {
                if (component is T t)
                {
                    found.Add(t);
                }
            }
            foreach (Transform child in go.m_Transform.m_Children)
            {
                if (includeInactive || child.m_GameObject.m_ActiveSelf)
                {
                    CollectInChildren(child.m_GameObject, includeInactive, found);
                }
            }
        }

        /// <summary>On this object or the nearest parent that has one.</summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                T found = t.m_GameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        /// <summary>
        /// Calls the method on every MonoBehaviour of this (active) object: with value if it takes one
        /// argument. With RequireReceiver, no such method is an error.
        /// </summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            if (activeInHierarchy)
            {
                foreach (Component component in m_Components.ToArray())
                {
                    if (component is MonoBehaviour behaviour && !behaviour.m_Destroyed)
                    {
                        received |= Messages.Send(behaviour, methodName, value);
                    }
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        // The object (now active in the scene) and its active children wake: Awake once, then OnEnable.
        internal static void Activate(GameObject go)
        {
            foreach (Component component in go.m_Components.ToArray())
            {
                if (!go.activeInScene)
                {
                    return;
                }
                if (component is Behaviour behaviour && !behaviour.m_Destroyed)
                {
                    behaviour.Activate();
                }
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                if (go.activeInScene && child.m_GameObject.activeInScene)
                {
                    Activate(child.m_GameObject);
                }
            }
        }

        // The object (was active, now not) and its children: OnDisable, and their coroutines stop.
        internal static void Deactivate(GameObject go)
        {
            foreach (Component component in go.m_Components.ToArray())
            {
                if (component is Behaviour behaviour)
                {
                    behaviour.Deactivate();
                }
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                if (child.m_GameObject.m_ActiveSelf)
                {
                    Deactivate(child.m_GameObject);
                }
            }
        }

        // A template (and its children) becomes part of the running scene.
        internal static void EnterScene(GameObject go)
        {
            go.m_InScene = true;
            foreach (Component component in go.m_Components)
            {
                if (component is Behaviour behaviour)
                {
                    Engine.AddBehaviour(behaviour);
                }
            }
            foreach (Transform child in go.m_Transform.m_Children)
            {
                EnterScene(child.m_GameObject);
            }
        }
    }
}
