// Stand-in for UnityEngine.PlayerPrefs (Unity engine): the keys are kept in a text file, so a second start sees what the first saved.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>
        /// The UNITY_PREFS environment variable picks the file, a choice Unity does not offer,
        /// since it keeps the keys in the platform's own store.
        /// </summary>
        static string filePath = Environment.GetEnvironmentVariable("UNITY_PREFS") ?? "playerprefs.txt";
        static Dictionary<string, object> keys;

        /// <summary>The file the keys are kept in; setting it reloads them from there.</summary>
        public static string FilePath
        {
            get => filePath;
            set { filePath = value; keys = null; }
        }

        static Dictionary<string, object> Keys
        {
            get
            {
                if (keys != null) return keys;
                keys = new Dictionary<string, object>();
                if (!File.Exists(filePath)) return keys;
                foreach (var line in File.ReadAllLines(filePath, Encoding.UTF8))
                {
                    var parts = line.Split('\t');
                    if (parts.Length != 3) continue;
                    string key = Unescape(parts[1]), value = Unescape(parts[2]);
                    keys[key] = parts[0] == "i" ? int.Parse(value) : parts[0] == "f" ? float.Parse(value, System.Globalization.CultureInfo.InvariantCulture) : value;
                }
                return keys;
            }
        }

        public static void SetInt(string key, int value) => Keys[key] = value;
        public static void SetFloat(string key, float value) => Keys[key] = value;
        public static void SetString(string key, string value) => Keys[key] = value ?? "";
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Keys.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Keys.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Keys.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => Keys.ContainsKey(key);
        public static void DeleteKey(string key) => Keys.Remove(key);
        public static void DeleteAll() => Keys.Clear();

        public static void Save()
        {
            var sb = new StringBuilder();
            foreach (var pair in Keys)
            {
                string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
                string value = pair.Value is float f ? f.ToString(System.Globalization.CultureInfo.InvariantCulture) : pair.Value.ToString();
                sb.Append(type).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(value)).Append('\n');
            }
            File.WriteAllText(filePath, sb.ToString(), Encoding.UTF8);
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }
    }
}
