// Stand-in for part of the Unity engine: PlayerPrefs, kept in memory; the host loads and saves a text file.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// One typed value per key. File format, one key a line: key TAB int|string TAB value,
    /// with newline, tab and backslash in keys and string values written as \n \t \\.
    /// </summary>
    public static class PlayerPrefs
    {
        class Entry { public string type; public int i; public string s; }

        static readonly Dictionary<string, Entry> values = new Dictionary<string, Entry>();
        static string lastPath;

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) =>
            values.TryGetValue(key, out Entry e) && e.type == "int" ? e.i : defaultValue;
        public static void SetInt(string key, int value) { values[key] = new Entry { type = "int", i = value }; }

        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) =>
            values.TryGetValue(key, out Entry e) && e.type == "string" ? e.s : defaultValue;
        public static void SetString(string key, string value) { values[key] = new Entry { type = "string", s = value ?? "" }; }

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() { values.Clear(); }

        /// <summary>Writes to the path last given to Load, if any.</summary>
        public static void Save()
        {
            if (lastPath != null) Save(lastPath);
        }

        // Host members

        /// <summary>Clears every key, then reads the file if it exists. Later Save() calls write there.</summary>
        public static void Load(string path)
        {
            values.Clear();
            lastPath = path;
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string key = Unescape(parts[0]);
                switch (parts[1])
                {
                    case "int":
                        if (int.TryParse(parts[2].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) SetInt(key, i);
                        break;
                    case "string":
                        SetString(key, Unescape(parts[2]));
                        break;
                }
            }
        }

        public static void Save(string path)
        {
            var sb = new StringBuilder();
            foreach (var pair in values)
            {
                Entry e = pair.Value;
                string value = e.type == "int" ? e.i.ToString(CultureInfo.InvariantCulture) : Escape(e.s);
                sb.Append(Escape(pair.Key)).Append('\t').Append(e.type).Append('\t').Append(value).Append('\n');
            }
            File.WriteAllText(path, sb.ToString());
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\t", "\\t");

        static string Unescape(string s)
        {
            if (s.IndexOf('\\') < 0) return s;
            var sb = new StringBuilder(s.Length);
            for (int k = 0; k < s.Length; k++)
            {
                char c = s[k];
                if (c == '\\' && k + 1 < s.Length)
                {
                    char n = s[++k];
                    sb.Append(n == 'n' ? '\n' : n == 't' ? '\t' : n);
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
