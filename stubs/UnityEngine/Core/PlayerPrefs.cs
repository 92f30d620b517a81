// Stand-in for UnityEngine.PlayerPrefs: values live in PlayerPrefs.json under Application.persistentDataPath, written on every change.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        internal static string s_Path;
        static Dictionary<string, object> s_Values;

        static Dictionary<string, object> Values
        {
            get
            {
                string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (path != s_Path)
                {
                    s_Path = path;
                    s_Values = File.Exists(path) ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(path)) : null;
                    s_Values ??= new Dictionary<string, object>();
                }
                return s_Values;
            }
        }

        /// <summary>
        /// Every Set writes the file here; Unity keeps changes in memory until Save or quit.
        /// </summary>
        static void Set(string key, object value)
        {
            Values[key] = value;
            Save();
        }

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out object v) && (v is long || v is int) ? System.Convert.ToInt32(v) : defaultValue;
        public static string GetString(string key) => Values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void Save()
        {
            string json = JsonConvert.SerializeObject(Values, Formatting.Indented);
            File.WriteAllText(s_Path, json);
        }
    }
}
