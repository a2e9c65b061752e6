// Stand-in for Unity's Resources: assets by name from the game's res/ folder. A prefab is
// res/prefabs/NAME.prefab (the plain text format PrefabReader reads), loaded as a template outside
// the scene (nothing of it runs) that Instantiate clones into the scene. Art and sound are never
// shipped, so a sprite, texture, clip, animator controller ... is a blank object of the asked type,
// named as asked. A name loads once; later calls give the same object.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        // null when there is no such asset.
        internal static Object Load(string path, Type type)
        {
            Object asset = null;
            if (type == typeof(Object) || type == typeof(GameObject))
            {
                // Cached by file, so that "Prefabs/X" and "X" give the same prefab.
                string file = FindFile(Path.Combine(ResFolder(), "prefabs"), path, ".prefab");
                if (file != null && !(cache.TryGetValue((file, typeof(GameObject)), out asset) && asset != null))
                {
                    asset = PrefabReader.Read(file)[0];
                    cache[(file, typeof(GameObject))] = asset;
                }
            }
            if (asset == null && IsArt(type))
            {
                if (!(cache.TryGetValue((path, type), out asset) && asset != null))
                {
                    asset = Placeholder(type, BaseName(path));
                    cache[(path, type)] = asset;
                }
            }
            return asset;
        }

        /// <summary>Drops a loaded asset; the next Load reads it again. Not for game objects or components.</summary>
        public static void UnloadAsset(Object assetToUnload)
        {
            if (assetToUnload is GameObject || assetToUnload is Component)
            {
                Debug.LogError("UnloadAsset may only be used on individual assets and can not be used on GameObject's / Components / AssetBundles or GameManagers");
                return;
            }
            foreach (KeyValuePair<(string, Type), Object> entry in new List<KeyValuePair<(string, Type), Object>>(cache))
            {
                if (ReferenceEquals(entry.Value, assetToUnload))
                {
                    cache.Remove(entry.Key);
                }
            }
        }

        internal static void ClearCache()
        {
            cache.Clear();
        }

        internal static string ResFolder()
        {
            return Path.Combine(Application.dataPath, "res");
        }

        // folder/path+extension, else folder/basename+extension (the game passes folder paths too).
        internal static string FindFile(string folder, string path, params string[] extensions)
        {
            foreach (string name in new[] { path, BaseName(path) })
            {
                foreach (string extension in extensions)
                {
                    string file = Path.Combine(folder, name + extension);
                    if (File.Exists(file))
                    {
                        return file;
                    }
                }
            }
            return null;
        }

        private static string BaseName(string path)
        {
            return path.Substring(path.LastIndexOf('/') + 1);
        }

        // An asset type that is art or sound (anything but objects and components).
        internal static bool IsArt(Type type)
        {
            return type != typeof(Object) && type != typeof(GameObject)
                && !typeof(Component).IsAssignableFrom(type) && typeof(Object).IsAssignableFrom(type) && !type.IsAbstract;
        }

        // A blank asset of that type, made without running its constructor when it has none without
        // arguments (Texture2D).
        internal static Object Placeholder(Type type, string name)
        {
            ConstructorInfo constructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            Object asset = constructor != null
                ? (Object)constructor.Invoke(null)
                : (Object)RuntimeHelpers.GetUninitializedObject(type);
            asset.m_Name = name;
            return asset;
        }
    }
}
