// Stand-in for Unity's JsonUtility, handed on to System.Text.Json with Unity's rules: only fields are
// written and read (public ones and [SerializeField] private ones, base class first), not properties,
// static, readonly or [NonSerialized] ones, and only of types Unity serializes: primitives, strings,
// enums (as numbers), [Serializable] classes and structs, and arrays or Lists of those. A custom class
// is never null in Unity's serializer: a null one is written as a default object and read back as one.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { UseUnityFields } }
        };

        public static string ToJson(object obj)
        {
            return obj == null ? string.Empty : JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }

        // Replaces the contract System.Text.Json builds for an object type with Unity's field list.
        private static void UseUnityFields(JsonTypeInfo typeInfo)
        {
            if (typeInfo.Kind != JsonTypeInfoKind.Object)
            {
                return;
            }
            typeInfo.Properties.Clear();
            List<FieldInfo> fields = SerializedFields(typeInfo.Type);
            foreach (FieldInfo field in fields)
            {
                FieldInfo f = field;
                JsonPropertyInfo property = typeInfo.CreateJsonPropertyInfo(f.FieldType, f.Name);
                property.Get = obj => f.GetValue(obj) ?? NotNull(f.FieldType);
                property.Set = (obj, value) => f.SetValue(obj, value);
                typeInfo.Properties.Add(property);
            }
            typeInfo.OnDeserialized = obj =>
            {
                foreach (FieldInfo f in fields)
                {
                    if (IsCustomClass(f.FieldType) && f.GetValue(obj) == null)
                    {
                        f.SetValue(obj, Activator.CreateInstance(f.FieldType));
                    }
                }
            };
        }

        private static List<FieldInfo> SerializedFields(Type type)
        {
            List<Type> chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
            {
                chain.Insert(0, t);
            }
            List<FieldInfo> fields = new List<FieldInfo>();
            foreach (Type t in chain)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool visible = f.IsPublic || f.IsDefined(typeof(SerializeField), true);
                    if (visible && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && IsSerializable(f.FieldType, true))
                    {
                        fields.Add(f);
                    }
                }
            }
            return fields;
        }

        private static bool IsSerializable(Type type, bool allowList)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string))
            {
                return true;
            }
            if (type.IsArray)
            {
                return allowList && type.GetArrayRank() == 1 && IsSerializable(type.GetElementType(), false);
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return allowList && IsSerializable(type.GetGenericArguments()[0], false);
            }
            return !type.IsGenericType && type.IsDefined(typeof(SerializableAttribute), false)
                && !type.IsAbstract && (type.Namespace == null || !type.Namespace.StartsWith("System", StringComparison.Ordinal));
        }

        private static bool IsCustomClass(Type type)
        {
            return type.IsClass && type != typeof(string) && !type.IsArray && !type.IsGenericType;
        }

        // What Unity writes for a null field: "" for a string, [] for an array or List, a default object
        // for a custom class.
        private static object NotNull(Type type)
        {
            if (type == typeof(string))
            {
                return string.Empty;
            }
            if (type.IsArray)
            {
                return Array.CreateInstance(type.GetElementType(), 0);
            }
            return Activator.CreateInstance(type);
        }
    }
}
