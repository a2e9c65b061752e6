// Stand-in for Unity's PlayerPrefs: typed key/value settings kept in PlayerPrefs.json under
// Application.persistentDataPath, written on every change so they outlive the run.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private const string IntType = "int";
        private const string FloatType = "float";
        private const string StringType = "string";

        private static readonly object sync = new object();
        // key -> [type, value]; a key holds one type, the last one set.
        private static Dictionary<string, string[]> prefs;
        // The file prefs came from; a host that moves persistentDataPath gets that folder's prefs.
        private static string prefsPath;

        public static int GetInt(string key, int defaultValue = 0)
        {
            string value = Get(key, IntType);
            return value != null ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            string value = Get(key, FloatType);
            return value != null ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string value = Get(key, StringType);
            return value != null ? value : defaultValue;
        }

        public static bool HasKey(string key)
        {
            lock (sync)
            {
                return Load().ContainsKey(key);
            }
        }

        public static void SetInt(string key, int value)
        {
            Set(key, IntType, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, FloatType, value.ToString("R", CultureInfo.InvariantCulture));
        }

        public static void SetString(string key, string value)
        {
            Set(key, StringType, value);
        }

        // The stored value when the key holds that type, otherwise null (the caller's default applies).
        private static string Get(string key, string type)
        {
            lock (sync)
            {
                string[] entry;
                return Load().TryGetValue(key, out entry) && entry[0] == type ? entry[1] : null;
            }
        }

        private static void Set(string key, string type, string value)
        {
            lock (sync)
            {
                Load()[key] = new string[] { type, value };
                File.WriteAllText(prefsPath, JsonSerializer.Serialize(prefs));
            }
        }

        private static Dictionary<string, string[]> Load()
        {
            string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
            if (prefs == null || path != prefsPath)
            {
                prefsPath = path;
                prefs = File.Exists(path)
                    ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(path))
                    : new Dictionary<string, string[]>();
            }
            return prefs;
        }
    }
}
