// Stand-in for the Unity engine: PlayerPrefs, a key/value store saved as JSON in Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> s_Values;
        static string s_LoadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, JsonElement> Values
        {
            get
            {
                var path = FilePath;
                if (s_Values == null || s_LoadedFrom != path)
                {
                    s_LoadedFrom = path;
                    s_Values = new Dictionary<string, JsonElement>();
                    if (File.Exists(path))
                    {
                        try
                        {
                            s_Values = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)) ?? s_Values;
                        }
                        catch (JsonException e)
                        {
                            Debug.LogWarning("PlayerPrefs: unreadable " + path + ": " + e.Message);
                        }
                    }
                }
                return s_Values;
            }
        }

        static void Put(string key, object value)
        {
            Values[key] = JsonSerializer.SerializeToElement(value);
            Save();
        }

        /// <summary>
        /// Called after every set and every removed key, so each change reaches the file at once;
        /// Unity keeps changes in memory until PlayerPrefs.Save is called or the application quits.
        /// </summary>
        static void Save()
        {
            if (s_Values == null) return;
            File.WriteAllText(FilePath, JsonSerializer.Serialize(s_Values));
        }

        internal static void Forget()
        {
            s_Values = null;
            s_LoadedFrom = null;
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key)) Save();
        }

        public static void SetInt(string key, int value) { Put(key, value); }

        public static void SetFloat(string key, float value) { Put(key, value); }

        public static void SetString(string key, string value) { Put(key, value ?? ""); }

        public static int GetInt(string key)
        {
            int defaultValue = 0;
            JsonElement e;
            int v;
            if (Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out v)) return v;
            return defaultValue;
        }

        public static float GetFloat(string key)
        {
            float defaultValue = 0f;
            JsonElement e;
            if (Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number) return e.GetSingle();
            return defaultValue;
        }

        public static string GetString(string key)
        {
            string defaultValue = "";
            JsonElement e;
            if (Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.String) return e.GetString();
            return defaultValue;
        }
    }
}
