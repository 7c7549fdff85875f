// Stand-in for the Unity engine (UnityEngine): Time, Debug, PlayerPrefs and Resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        internal static float delta;
        static float scale = 1f;

        public static float deltaTime { get { return delta; } }
        public static float time { get { return (float)now; } }
        public static float timeScale { get { return scale; } set { scale = value; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }
    }

    // Ints kept in memory; read from ./PlayerPrefs.txt on first use and written there by Save.
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;

        /// <summary>
        /// Values are kept in a text file in the working directory here, whereas Unity keeps
        /// PlayerPrefs in platform storage such as the Windows registry.
        /// </summary>
        static string FilePath { get { return Path.Combine(Environment.CurrentDirectory, "PlayerPrefs.txt"); } }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, int>();
                if (File.Exists(FilePath))
                {
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        int eq = line.LastIndexOf('=');
                        int v;
                        if (eq > 0 && int.TryParse(line.Substring(eq + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out v))
                            values[line.Substring(0, eq)] = v;
                    }
                }
                return values;
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { int v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value; }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> kv in Values) lines.Add(kv.Key + "=" + kv.Value.ToString(CultureInfo.InvariantCulture));
            File.WriteAllLines(FilePath, lines);
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, int>();
            if (File.Exists(FilePath)) File.Delete(FilePath);
        }
    }

    public static class Resources
    {
        static readonly string[] imageExtensions = { ".png", ".jpg", ".jpeg", ".psd", ".tga", ".bmp", ".gif", ".tif", ".tiff" };

        // One Sprite per image file in Resources/<path> beside the build output, named after the file, by name.
        public static T[] LoadAll<T>(string path) where T : Object
        {
            List<T> found = new List<T>();
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            // Any T that a Sprite cannot be assigned to gets an empty array here, whereas Unity
            // returns the matching assets of any type from a Resources folder.
            if (!typeof(T).IsAssignableFrom(typeof(Sprite)) || !Directory.Exists(dir)) return found.ToArray();
            List<string> names = new List<string>();
            foreach (string file in Directory.GetFiles(dir))
                if (Array.IndexOf(imageExtensions, Path.GetExtension(file).ToLowerInvariant()) >= 0)
                    names.Add(Path.GetFileNameWithoutExtension(file));
            names.Sort(StringComparer.Ordinal);
            foreach (string n in names) { Sprite s = new Sprite(); s.name = n; found.Add((T)(Object)s); }
            return found.ToArray();
        }
    }
}
