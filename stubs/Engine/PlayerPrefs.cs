// Stand-in for Unity's PlayerPrefs (the engine is not here): typed key/value pairs kept in a text file, so a second start reads what the first saved.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static string s_FilePath;
        // Values are int, float or string; loaded from the file on first use.
        private static Dictionary<string, object> s_Values;

        // CLICKER_PREFS if set, else <ApplicationData>/ClickerGame/playerprefs.txt. Setting it drops what was loaded.
        public static string FilePath
        {
            get
            {
                if (s_FilePath == null)
                {
                    string fromEnvironment = Environment.GetEnvironmentVariable("CLICKER_PREFS");
                    s_FilePath = !string.IsNullOrEmpty(fromEnvironment)
                        ? fromEnvironment
                        : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ClickerGame", "playerprefs.txt");
                }
                return s_FilePath;
            }
            set
            {
                s_FilePath = value;
                s_Values = null;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object value;
            return Values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value ?? string.Empty;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        // Writes every entry, one a line: key<TAB>type<TAB>value, type i, f or s.
        public static void Save()
        {
            // Nothing reaches the file except through this call. Unlike Unity, which also writes
            // the values out when the application quits, values set without a Save are lost at
            // exit.
            StringBuilder text = new StringBuilder();
            List<string> keys = new List<string>(Values.Keys);
            keys.Sort(StringComparer.Ordinal);
            foreach (string key in keys)
            {
                object value = Values[key];
                string type;
                string written;
                if (value is int)
                {
                    type = "i";
                    written = ((int)value).ToString(CultureInfo.InvariantCulture);
                }
                else if (value is float)
                {
                    type = "f";
                    written = ((float)value).ToString("R", CultureInfo.InvariantCulture);
                }
                else
                {
                    type = "s";
                    written = (string)value;
                }
                text.Append(key).Append('\t').Append(type).Append('\t').Append(written).Append('\n');
            }
            string path = FilePath;
            string directory = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(directory);
            File.WriteAllText(path, text.ToString(), new UTF8Encoding(false));
        }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (s_Values == null)
                {
                    s_Values = Load(FilePath);
                }
                return s_Values;
            }
        }

        private static Dictionary<string, object> Load(string path)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            if (!File.Exists(path))
            {
                return values;
            }
            foreach (string line in File.ReadAllText(path, Encoding.UTF8).Split('\n'))
            {
                string[] parts = line.TrimEnd('\r').Split('\t');
                if (parts.Length != 3)
                {
                    continue;
                }
                string key = parts[0];
                string value = parts[2];
                int intValue;
                float floatValue;
                if (parts[1] == "i" && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out intValue))
                {
                    values[key] = intValue;
                }
                else if (parts[1] == "f" && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out floatValue))
                {
                    values[key] = floatValue;
                }
                else if (parts[1] == "s")
                {
                    values[key] = value;
                }
            }
            return values;
        }
    }
}
