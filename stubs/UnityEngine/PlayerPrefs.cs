// Stands in for Unity's engine API (UnityEngine.PlayerPrefs): key/value preferences kept in the file
// PlayerPrefs.json in Application.persistentDataPath, read on first use and written on each Set/Save.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        // value kinds: "i" int, "f" float, "s" string
        static Dictionary<string, KeyValuePair<string, string>> s_Values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        internal static void ClearCache() { s_Values = null; }

        static Dictionary<string, KeyValuePair<string, string>> Values
        {
            get
            {
                if (s_Values != null) return s_Values;
                s_Values = new Dictionary<string, KeyValuePair<string, string>>();
                if (File.Exists(FilePath))
                {
                    using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(FilePath)))
                        foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                            s_Values[p.Name] = new KeyValuePair<string, string>(p.Value.GetProperty("t").GetString(), p.Value.GetProperty("v").GetString());
                }
                return s_Values;
            }
        }

        static void Write()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            Dictionary<string, Dictionary<string, string>> o = new Dictionary<string, Dictionary<string, string>>();
            foreach (KeyValuePair<string, KeyValuePair<string, string>> kv in Values)
                o[kv.Key] = new Dictionary<string, string> { { "t", kv.Value.Key }, { "v", kv.Value.Value } };
            File.WriteAllText(FilePath, JsonSerializer.Serialize(o, new JsonSerializerOptions { WriteIndented = true }));
        }

        /// <summary>
        /// Each Set writes the file at once in this stub, while Unity keeps changes in memory until
        /// Save or a normal application quit.
        /// </summary>
        static void Set(string key, string kind, string value) { Values[key] = new KeyValuePair<string, string>(kind, value); Write(); }

        static bool TryGet(string key, string kind, out string value)
        {
            KeyValuePair<string, string> v;
            if (key != null && Values.TryGetValue(key, out v) && v.Key == kind) { value = v.Value; return true; }
            value = null;
            return false;
        }

        public static void SetString(string key, string value) { Set(key, "s", value ?? ""); }

        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            string v;
            return TryGet(key, "s", out v) ? v : defaultValue;
        }

        public static void Save() { Write(); }
    }
}
