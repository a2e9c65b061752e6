// Part of the engine stand-in (no Unity counterpart by this name): finds a behaviour's message
// methods (Awake, Update, ...; private ones too, as Unity does) by reflection and calls them; an
// exception in one is logged and the frame goes on, as in Unity.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal sealed class Messages
    {
        internal MethodInfo Awake;
        internal MethodInfo OnEnable;
        internal MethodInfo Start;
        internal MethodInfo FixedUpdate;
        internal MethodInfo Update;
        internal MethodInfo LateUpdate;
        internal MethodInfo OnGUI;
        internal MethodInfo OnDisable;
        internal MethodInfo OnDestroy;

        private static readonly Dictionary<Type, Messages> byType = new Dictionary<Type, Messages>();
        private static readonly Dictionary<(Type, string), List<MethodInfo>> byName = new Dictionary<(Type, string), List<MethodInfo>>();

        internal static Messages Of(Behaviour behaviour)
        {
            Type type = behaviour.GetType();
            if (!byType.TryGetValue(type, out Messages messages))
            {
                messages = new Messages
                {
                    Awake = Find(type, "Awake", 0),
                    OnEnable = Find(type, "OnEnable", 0),
                    Start = Find(type, "Start", 0),
                    FixedUpdate = Find(type, "FixedUpdate", 0),
                    Update = Find(type, "Update", 0),
                    LateUpdate = Find(type, "LateUpdate", 0),
                    OnGUI = Find(type, "OnGUI", 0),
                    OnDisable = Find(type, "OnDisable", 0),
                    OnDestroy = Find(type, "OnDestroy", 0),
                };
                byType[type] = messages;
            }
            return messages;
        }

        // The most derived instance method of that name taking parameterCount parameters, or null.
        internal static MethodInfo Find(Type type, string name, int parameterCount)
        {
            foreach (MethodInfo method in Candidates(type, name))
            {
                if (method.GetParameters().Length == parameterCount)
                {
                    return method;
                }
            }
            return null;
        }

        // The methods of that name with at most one parameter, most derived first.
        private static List<MethodInfo> Candidates(Type type, string name)
        {
            if (!byName.TryGetValue((type, name), out List<MethodInfo> found))
            {
                found = new List<MethodInfo>();
                // Not the engine's own base classes.
                for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                {
                    foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (method.Name == name && !method.IsGenericMethodDefinition && method.GetParameters().Length <= 1)
                        {
                            found.Add(method);
                        }
                    }
                }
                byName[(type, name)] = found;
            }
            return found;
        }

        internal static void Call(Behaviour behaviour, MethodInfo method)
        {
            if (method != null)
            {
                Invoke(behaviour, method, null);
            }
        }

        // SendMessage: the method with no parameter, or with one that takes value. True if one was called.
        internal static bool Send(Behaviour behaviour, string name, object value)
        {
            foreach (MethodInfo method in Candidates(behaviour.GetType(), name))
            {
                ParameterInfo[] parameters = method.GetParameters();
                if (parameters.Length == 0)
                {
                    Invoke(behaviour, method, null);
                    return true;
                }
                if (value == null || parameters[0].ParameterType.IsInstanceOfType(value))
                {
                    Invoke(behaviour, method, new object[] { value });
                    return true;
                }
            }
            return false;
        }

        internal static void Invoke(object target, MethodInfo method, object[] arguments)
        {
            try
            {
                method.Invoke(target, arguments);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException ?? e);
            }
        }

        internal static void LogException(Exception e)
        {
            Debug.LogException(e);
        }
    }
}
