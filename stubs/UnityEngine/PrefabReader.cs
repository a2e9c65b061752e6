// Part of the engine stand-in (in Unity, prefabs and scenes are assets the editor writes): reads the
// plain text prefab format of DESIGN.md "Assets", one object a line, two spaces of indent per depth:
//   NAME [ComponentType ...] [Type.member=value ...]
// e.g.  LoginView LoginView UIPanel
//         btnOk UIButton UISprite BoxCollider UISprite.spriteName=btn_ok UIButton.tweenTarget=@btnOk
// Component types go by simple name (or full name where two share one) across the loaded assemblies.
// Settings are applied once every object of the file exists. Type GameObject sets the object itself
// (GameObject.active=false, GameObject.tag=Hero), Transform its transform; Type[N].member sets the
// N-th component of that type on the object, from 0 (UIState[1].stateName=talk). A value is a number, text
// ("quoted" when it has spaces; \" \\ \n inside quotes), an enum name, x,y[,z[,w]] for vectors,
// colours and rects, a,b,c for arrays and lists, @path/to/object for that object (relative to the
// line's root object; @ alone is the root), its transform or its component of the member's type, or
// a plain name: the prefab or asset of that name (Resources.Load). Lines starting with # are comments.
// Objects at depth 0 are roots (a prefab has one; a scene file may have several). They come back as
// templates, outside the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    internal static class PrefabReader
    {
        private sealed class Setting
        {
            internal GameObject go;
            internal string typeName;
            internal string member;
            internal string value;
            internal int line;
        }

        private static Dictionary<string, Type> componentTypes;
        private static HashSet<string> ambiguousNames;

        internal static List<GameObject> Read(string path)
        {
            string[] lines = File.ReadAllLines(path);
            List<GameObject> roots = new List<GameObject>();
            List<GameObject> byDepth = new List<GameObject>();
            List<Setting> settings = new List<Setting>();
            for (int n = 0; n < lines.Length; n++)
            {
                string trimmed = lines[n].TrimStart(' ').TrimEnd();
                if (trimmed.Length == 0 || trimmed.StartsWith("#"))
                {
                    continue;
                }
                int indent = lines[n].Length - lines[n].TrimStart(' ').Length;
                int depth = indent / 2;
                if (indent % 2 != 0 || depth > byDepth.Count)
                {
                    throw Error(path, n, "the indent must be two spaces per depth, one deeper than its parent");
                }

                List<string> tokens = Tokenize(trimmed, path, n);
                Type transformType = typeof(Transform);
                List<Type> types = new List<Type>();
                List<string> assignments = new List<string>();
                for (int i = 1; i < tokens.Count; i++)
                {
                    if (IndexOutsideQuotes(tokens[i], '=') >= 0)
                    {
                        assignments.Add(tokens[i]);
                        continue;
                    }
                    Type type = ComponentType(tokens[i], path, n);
                    if (type == typeof(RectTransform))
                    {
                        transformType = type;
                    }
                    else if (type != typeof(Transform))
                    {
                        types.Add(type);
                    }
                }

                GameObject go = new GameObject(Unquote(tokens[0]), transformType);
                foreach (Type type in types)
                {
                    go.Attach(type, false);
                }
                foreach (Type type in types)
                {
                    go.AddRequired(type);
                }
                byDepth.RemoveRange(depth, byDepth.Count - depth);
                if (depth == 0)
                {
                    roots.Add(go);
                }
                else
                {
                    Transform parent = byDepth[depth - 1].m_Transform;
                    go.m_Transform.m_Parent = parent;
                    parent.m_Children.Add(go.m_Transform);
                }
                byDepth.Add(go);

                foreach (string assignment in assignments)
                {
                    int equals = IndexOutsideQuotes(assignment, '=');
                    string left = assignment.Substring(0, equals);
                    int dot = left.LastIndexOf('.');
                    if (dot <= 0)
                    {
                        throw Error(path, n, "a setting is Type.member=value: " + assignment);
                    }
                    settings.Add(new Setting
                    {
                        go = go,
                        typeName = left.Substring(0, dot),
                        member = left.Substring(dot + 1),
                        value = assignment.Substring(equals + 1),
                        line = n,
                    });
                }
            }
            if (roots.Count == 0)
            {
                throw Error(path, 0, "no object");
            }
            foreach (Setting setting in settings)
            {
                Apply(setting, path);
            }
            return roots;
        }

        private static void Apply(Setting setting, string path)
        {
            object target;
            if (setting.typeName == "GameObject")
            {
                target = setting.go;
            }
            else
            {
                // Type[N] is the N-th component of that type on the object, counted from 0.
                string typeName = setting.typeName;
                int index = 0;
                int bracket = typeName.IndexOf('[');
                if (bracket > 0 && typeName.EndsWith("]"))
                {
                    index = int.Parse(typeName.Substring(bracket + 1, typeName.Length - bracket - 2));
                    typeName = typeName.Substring(0, bracket);
                }
                Type type = ComponentType(typeName, path, setting.line);
                List<Component> found = setting.go.m_Components.FindAll(type.IsInstanceOfType);
                target = typeof(Transform).IsAssignableFrom(type) ? setting.go.m_Transform : index < found.Count ? found[index] : null;
                if (target == null)
                {
                    throw Error(path, setting.line, setting.go.m_Name + " has no " + setting.typeName);
                }
            }

            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                PropertyInfo property = t.GetProperty(setting.member, flags);
                if (property != null && property.GetSetMethod(true) != null)
                {
                    property.SetValue(target, Convert(setting.value, property.PropertyType, setting, path));
                    return;
                }
                FieldInfo field = t.GetField(setting.member, flags);
                if (field != null && !field.IsInitOnly)
                {
                    field.SetValue(target, Convert(setting.value, field.FieldType, setting, path));
                    return;
                }
            }
            throw Error(path, setting.line, setting.typeName + " has no settable member " + setting.member);
        }

        private static object Convert(string raw, Type type, Setting setting, string path)
        {
            try
            {
                if (type == typeof(string))
                {
                    return Unquote(raw);
                }
                if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
                {
                    Type elementType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                    List<string> parts = SplitOutsideQuotes(raw, ',');
                    IList list = type.IsArray ? Array.CreateInstance(elementType, parts.Count) : (IList)Activator.CreateInstance(type);
                    for (int i = 0; i < parts.Count; i++)
                    {
                        object element = Convert(parts[i], elementType, setting, path);
                        if (type.IsArray)
                        {
                            list[i] = element;
                        }
                        else
                        {
                            list.Add(element);
                        }
                    }
                    return list;
                }
                if (typeof(Object).IsAssignableFrom(type))
                {
                    return Reference(Unquote(raw), type, setting, path);
                }
                if (type.IsEnum)
                {
                    return Enum.Parse(type, Unquote(raw), true);
                }
                if (type == typeof(bool))
                {
                    return bool.Parse(raw);
                }
                if (type.IsPrimitive)
                {
                    return System.Convert.ChangeType(raw, type, CultureInfo.InvariantCulture);
                }
                if (type.IsValueType)
                {
                    // A vector, colour or rect: its constructor taking that many floats.
                    string[] parts = raw.Split(',');
                    Type[] signature = new Type[parts.Length];
                    object[] values = new object[parts.Length];
                    for (int i = 0; i < parts.Length; i++)
                    {
                        signature[i] = typeof(float);
                        values[i] = float.Parse(parts[i], CultureInfo.InvariantCulture);
                    }
                    ConstructorInfo constructor = type.GetConstructor(signature);
                    if (constructor != null)
                    {
                        return constructor.Invoke(values);
                    }
                }
            }
            catch (FormatException e)
            {
                throw Error(path, setting.line, "bad value " + raw + " for " + type.Name + ": " + e.Message);
            }
            throw Error(path, setting.line, "cannot set a " + type.Name + " from " + raw);
        }

        // @path: an object of this file; a plain name: a prefab or asset.
        private static Object Reference(string text, Type type, Setting setting, string path)
        {
            if (!text.StartsWith("@"))
            {
                Object asset = Resources.Load(text, type);
                if (asset == null)
                {
                    throw Error(path, setting.line, "no asset " + text + " of type " + type.Name);
                }
                return asset;
            }
            Transform root = setting.go.m_Transform;
            while (root.m_Parent != null)
            {
                root = root.m_Parent;
            }
            Transform found = text.Length == 1 ? root : root.Find(text.Substring(1));
            Object result = null;
            if (found != null)
            {
                if (type == typeof(GameObject) || type == typeof(Object))
                {
                    result = found.m_GameObject;
                }
                else if (type.IsInstanceOfType(found))
                {
                    result = found;
                }
                else if (typeof(Component).IsAssignableFrom(type))
                {
                    result = found.m_GameObject.GetComponent(type);
                }
            }
            if (result == null)
            {
                throw Error(path, setting.line, "no " + type.Name + " at " + text);
            }
            return result;
        }

        // A component type by simple or full name.
        private static Type ComponentType(string name, string path, int line)
        {
            if (componentTypes == null || !componentTypes.ContainsKey(name))
            {
                ScanTypes();
            }
            if (ambiguousNames.Contains(name))
            {
                throw Error(path, line, "more than one component type is named " + name + ": give the full name");
            }
            if (!componentTypes.TryGetValue(name, out Type type))
            {
                throw Error(path, line, "no component type " + name);
            }
            return type;
        }

        private static void ScanTypes()
        {
            try
            {
                // The game's assembly, in case nothing has touched it yet.
                Assembly.Load("Assembly-CSharp");
            }
            catch (IOException)
            {
                // Not there (a host without the game): the loaded assemblies are all there is.
            }
            componentTypes = new Dictionary<string, Type>();
            ambiguousNames = new HashSet<string>();
            Assembly engine = typeof(Component).Assembly;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic || (assembly != engine && !References(assembly, engine)))
                {
                    continue;
                }
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (Type type in types)
                {
                    if (type != null && typeof(Component).IsAssignableFrom(type))
                    {
                        AddType(type.FullName, type);
                        AddType(type.Name, type);
                    }
                }
            }
        }

        private static bool References(Assembly assembly, Assembly engine)
        {
            foreach (AssemblyName name in assembly.GetReferencedAssemblies())
            {
                if (name.Name == engine.GetName().Name)
                {
                    return true;
                }
            }
            return false;
        }

        private static void AddType(string name, Type type)
        {
            if (componentTypes.TryGetValue(name, out Type other) && other != type)
            {
                ambiguousNames.Add(name);
            }
            componentTypes[name] = type;
        }

        // Splits on spaces outside "quotes"; the quotes stay in the tokens.
        private static List<string> Tokenize(string text, string path, int line)
        {
            List<string> tokens;
            try
            {
                tokens = SplitOutsideQuotes(text, ' ');
            }
            catch (FormatException e)
            {
                throw Error(path, line, e.Message);
            }
            tokens.RemoveAll(t => t.Length == 0);
            if (tokens.Count == 0 || tokens[0].Length == 0)
            {
                throw Error(path, line, "no object name");
            }
            return tokens;
        }

        private static List<string> SplitOutsideQuotes(string text, char separator)
        {
            List<string> parts = new List<string>();
            StringBuilder current = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted && c == '\\' && i + 1 < text.Length)
                {
                    current.Append(c).Append(text[++i]);
                    continue;
                }
                if (c == '"')
                {
                    quoted = !quoted;
                }
                if (c == separator && !quoted)
                {
                    parts.Add(current.ToString());
                    current.Clear();
                    continue;
                }
                current.Append(c);
            }
            if (quoted)
            {
                throw new FormatException("a quote is not closed: " + text);
            }
            parts.Add(current.ToString());
            return parts;
        }

        private static int IndexOutsideQuotes(string text, char wanted)
        {
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                if (quoted && text[i] == '\\')
                {
                    i++;
                }
                else if (text[i] == '"')
                {
                    quoted = !quoted;
                }
                else if (text[i] == wanted && !quoted)
                {
                    return i;
                }
            }
            return -1;
        }

        // Drops the quotes and reads \" \\ \n inside them.
        private static string Unquote(string text)
        {
            StringBuilder result = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '"')
                {
                    quoted = !quoted;
                }
                else if (quoted && c == '\\' && i + 1 < text.Length)
                {
                    char escaped = text[++i];
                    result.Append(escaped == 'n' ? '\n' : escaped);
                }
                else
                {
                    result.Append(c);
                }
            }
            return result.ToString();
        }

        private static FormatException Error(string path, int line, string message)
        {
            return new FormatException(path + ":" + (line + 1) + ": " + message);
        }
    }
}
