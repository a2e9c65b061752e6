// Stand-in for Unity's Object: the base of everything the engine owns. A destroyed object compares
// equal to null (and is false in `if (obj)`), as in Unity; Instantiate clones, Destroy waits for the
// end of the frame.
using System;

namespace UnityEngine
{
    public class Object
    {
        internal string m_Name;
        internal bool m_Destroyed;

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        // A component's name is its game object's.
        internal virtual string GetName()
        {
            return m_Name;
        }

        internal virtual void SetName(string value)
        {
            m_Name = value;
        }

        public static implicit operator bool(Object exists)
        {
            return !CompareBaseObjects(exists, null);
        }

        public static bool operator ==(Object x, Object y)
        {
            return CompareBaseObjects(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !CompareBaseObjects(x, y);
        }

        public override bool Equals(object other)
        {
            Object otherAsObject = other as Object;
            if ((object)otherAsObject == null && other != null)
            {
                return false;
            }
            return CompareBaseObjects(this, otherAsObject);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // Unity's rule: null and a destroyed object are equal; two live objects only if the same.
        private static bool CompareBaseObjects(Object lhs, Object rhs)
        {
            bool lhsNull = (object)lhs == null;
            bool rhsNull = (object)rhs == null;
            if (lhsNull && rhsNull)
            {
                return true;
            }
            if (rhsNull)
            {
                return lhs.m_Destroyed;
            }
            if (lhsNull)
            {
                return rhs.m_Destroyed;
            }
            return ReferenceEquals(lhs, rhs);
        }

        /// <summary>Clones a game object with its children and components (or a component's object).</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original, null, false, default(Vector3), default(Quaternion));
        }

        /// <summary>The clone is a root at the given world position and rotation.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Cloner.Clone(original, null, true, position, rotation);
        }

        /// <summary>The clone is put under parent, at the given world position and rotation.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Cloner.Clone(original, parent, true, position, rotation);
        }

        /// <summary>Destroys the object at the end of the frame, or t seconds of game time later.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if ((object)obj == null)
            {
                return;
            }
            Engine.QueueDestroy(obj, t);
        }

        /// <summary>Keeps the object's root game object when another scene is loaded.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if ((object)go == null && target is Component component)
            {
                go = component.gameObject;
            }
            if ((object)go == null)
            {
                return;
            }
            Transform root = go.transform;
            while (root.m_Parent != null)
            {
                root = root.m_Parent;
            }
            root.gameObject.m_DontDestroyOnLoad = true;
        }

        // Plain assets (a sprite, a text asset) are cloned field by field.
        internal Object CloneAsset()
        {
            Object copy = (Object)MemberwiseClone();
            copy.m_Destroyed = false;
            return copy;
        }
    }
}
