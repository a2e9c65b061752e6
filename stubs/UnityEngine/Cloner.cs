// Part of the engine stand-in: Object.Instantiate's copy, by Unity's rules. A game object is cloned
// with its children and components; of each component the serialized fields are copied (public or
// [SerializeField], not readonly or [NonSerialized], of a type Unity serializes: numbers, text,
// enums, the engine's structs, UnityEngine.Object references, [Serializable] classes, arrays and
// lists of these). A reference into the cloned hierarchy points to the clone's object; others (assets,
// objects elsewhere) stay. Other fields keep what the component's constructor gave them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        // Unity's depth limit for nested serialized classes.
        private const int MaxDepth = 10;

        private static readonly Assembly engine = typeof(Object).Assembly;
        private static readonly Dictionary<Type, List<FieldInfo>> serializedFields = new Dictionary<Type, List<FieldInfo>>();

        internal static Object Clone(Object original, Transform parent, bool placed, Vector3 position, Quaternion rotation)
        {
            if ((object)original == null || original.m_Destroyed)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject ?? (original as Component)?.m_GameObject;
            if ((object)source == null)
            {
                Object copy = original.CloneAsset();
                copy.m_Name = original.m_Name + "(Clone)";
                return copy;
            }

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CloneTree(source, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    CopyFields(from, pair.Value, map);
                }
            }
            clone.m_Name = source.m_Name + "(Clone)";

            Transform transform = clone.m_Transform;
            if (parent == null && source.m_Transform.m_Parent != null)
            {
                // A child cloned out to the root keeps where it was in the world.
                transform.localPosition = source.m_Transform.position;
                transform.localRotation = source.m_Transform.rotation;
            }
            if (parent != null)
            {
                transform.m_Parent = parent;
                parent.m_Children.Add(transform);
            }
            if (placed)
            {
                transform.position = position;
                transform.rotation = rotation;
            }

            GameObject.EnterScene(clone);
            if (parent == null)
            {
                Engine.AddRoot(clone);
            }
            if (clone.activeInScene)
            {
                GameObject.Activate(clone);
            }
            return original is GameObject ? clone : map[original];
        }

        // The objects and (blank) components, outside the scene so that nothing runs yet.
        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.m_Name, source.m_Transform.GetType());
            go.m_ActiveSelf = source.m_ActiveSelf;
            go.tag = source.tag;
            go.layer = source.layer;
            map[source] = go;
            map[source.m_Transform] = go.m_Transform;
            go.m_Transform.localPosition = source.m_Transform.localPosition;
            go.m_Transform.localRotation = source.m_Transform.localRotation;
            go.m_Transform.localScale = source.m_Transform.localScale;
            foreach (Component component in source.m_Components)
            {
                if (!(component is Transform))
                {
                    map[component] = go.Attach(component.GetType(), false);
                }
            }
            foreach (Transform child in source.m_Transform.m_Children)
            {
                GameObject childClone = CloneTree(child.m_GameObject, map);
                childClone.m_Transform.m_Parent = go.m_Transform;
                go.m_Transform.m_Children.Add(childClone.m_Transform);
            }
            return go;
        }

        private static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo field in SerializedFields(from.GetType()))
            {
                field.SetValue(to, CopyValue(field.GetValue(from), map, 0));
            }
            if (from is Behaviour behaviour)
            {
                ((Behaviour)to).m_Enabled = behaviour.m_Enabled;
            }
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            // A null field stays null in the clone here, unlike Unity, where Instantiate goes
            // through the serializer, so a null array or list comes back empty and a null
            // [Serializable] class field comes back as a new default instance.
            if (value == null)
            {
                return null;
            }
            if (value is Object reference)
            {
                return map.TryGetValue(reference, out Object mapped) ? mapped : reference;
            }
            Type type = value.GetType();
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i), map, depth), i);
                }
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    copy.Add(CopyValue(item, map, depth));
                }
                return copy;
            }
            if (IsCustomSerializable(type))
            {
                if (depth >= MaxDepth)
                {
                    return null;
                }
                object copy = type.IsValueType ? Activator.CreateInstance(type) : NewObject(type);
                foreach (FieldInfo field in SerializedFields(type))
                {
                    field.SetValue(copy, CopyValue(field.GetValue(value), map, depth + 1));
                }
                return copy;
            }
            // Numbers, text, enums, the engine's structs.
            return value;
        }

        private static object NewObject(Type type)
        {
            ConstructorInfo constructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return constructor != null ? constructor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(type);
        }

        // The fields Unity serializes, of the type and its bases (not the engine's own bookkeeping
        // in Object, Component, Behaviour and MonoBehaviour).
        private static List<FieldInfo> SerializedFields(Type type)
        {
            if (serializedFields.TryGetValue(type, out List<FieldInfo> fields))
            {
                return fields;
            }
            fields = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component)
                && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsInitOnly && !field.IsNotSerialized
                        && (field.IsPublic || field.IsDefined(typeof(SerializeField), false))
                        && IsSerializable(field.FieldType, true))
                    {
                        fields.Add(field);
                    }
                }
            }
            serializedFields[type] = fields;
            return fields;
        }

        private static bool IsSerializable(Type type, bool collectionAllowed)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
            {
                return true;
            }
            if (type.IsArray)
            {
                return collectionAllowed && type.GetArrayRank() == 1 && IsSerializable(type.GetElementType(), false);
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return collectionAllowed && IsSerializable(type.GetGenericArguments()[0], false);
            }
            if (type.Assembly == engine)
            {
                return type.IsValueType;
            }
            return IsCustomSerializable(type);
        }

        // A [Serializable] class or struct of the game's (not of .NET, not a delegate, not generic).
        private static bool IsCustomSerializable(Type type)
        {
            return (type.Attributes & TypeAttributes.Serializable) != 0 && !type.IsAbstract && !type.IsGenericType
                && !type.IsPrimitive && !type.IsEnum && type.Assembly != engine
                && !typeof(Delegate).IsAssignableFrom(type)
                && !type.Assembly.GetName().Name.StartsWith("System") && type.Assembly != typeof(object).Assembly;
        }
    }
}
