// Stand-in for Unity's PlayerPrefs: kept in a file that lasts between runs. The file is named by
// the environment variable PLAYERPREFS_FILE (default PlayerPrefs.prefs in the working folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> s_Values;
        private static string s_File;

        private static Dictionary<string, string> Values
        {
            get
            {
                if (s_Values == null)
                {
                    s_File = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
                    if (string.IsNullOrEmpty(s_File))
                    {
                        s_File = "PlayerPrefs.prefs";
                    }
                    s_Values = File.Exists(s_File)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(s_File))
                        : new Dictionary<string, string>();
                }
                return s_Values;
            }
        }

        /// <summary>
        /// Reads the file again on next use, which may be another file if the variable changed.
        /// </summary>
        internal static void Reload()
        {
            s_Values = null;
        }

        private static string Get(string key, char type)
        {
            string v;
            if (Values.TryGetValue(key, out v) && v.Length > 0 && v[0] == type)
            {
                return v.Substring(1);
            }
            return null;
        }

        private static void Set(string key, char type, string value)
        {
            Values[key] = type + value;
            // Every set writes the whole file at once in this stub, unlike Unity, which keeps
            // changes in memory until PlayerPrefs.Save or the application quits.
            File.WriteAllText(s_File, JsonSerializer.Serialize(s_Values));
        }

        public static string GetString(string key, string defaultValue)
        {
            return Get(key, 's') ?? defaultValue;
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static void SetString(string key, string value)
        {
            Set(key, 's', value);
        }

        public static int GetInt(string key, int defaultValue)
        {
            string v = Get(key, 'i');
            return v == null ? defaultValue : int.Parse(v);
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static void SetInt(string key, int value)
        {
            Set(key, 'i', value.ToString());
        }
    }
}
