// Stand-in for BepInEx's settings file: Bind reads a setting saved in the file, else takes its default, and
// writes the file back with every setting bound so far.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace BepInEx.Configuration
{
    public class ConfigFile
    {
        private readonly string path;

        private readonly Dictionary<(string, string), string> saved = new Dictionary<(string, string), string>();

        // Each section with its lines: the description comment and "key = value" of each entry bound in it.
        private readonly List<KeyValuePair<string, List<string>>> sections = new List<KeyValuePair<string, List<string>>>();

        public ConfigFile(string path)
        {
            this.path = path;
            if (!File.Exists(path))
            {
                return;
            }
            string section = "";
            foreach (string line in File.ReadAllLines(path))
            {
                string text = line.Trim();
                int equals = text.IndexOf('=');
                if (text.StartsWith("[") && text.EndsWith("]"))
                {
                    section = text.Substring(1, text.Length - 2);
                }
                else if (equals > 0 && !text.StartsWith("#"))
                {
                    this.saved[(section, text.Substring(0, equals).Trim())] = text.Substring(equals + 1).Trim();
                }
            }
        }

        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
        {
            T value = defaultValue;
            if (this.saved.TryGetValue((section, key), out string text))
            {
                try
                {
                    value = (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
                }
                catch (Exception e) when (e is FormatException || e is OverflowException)
                {
                }
            }
            List<string> lines = this.sections.Find(s => s.Key == section).Value;
            if (lines == null)
            {
                lines = new List<string>();
                this.sections.Add(new KeyValuePair<string, List<string>>(section, lines));
            }
            lines.Add("# " + description);
            lines.Add(key + " = " + Convert.ToString(value, CultureInfo.InvariantCulture));
            this.Save();
            return new ConfigEntry<T>(value);
        }

        private void Save()
        {
            List<string> file = new List<string>();
            foreach (KeyValuePair<string, List<string>> section in this.sections)
            {
                file.Add("[" + section.Key + "]");
                file.AddRange(section.Value);
                file.Add("");
            }
            Directory.CreateDirectory(Path.GetDirectoryName(this.path));
            File.WriteAllLines(this.path, file);
        }
    }

    public class ConfigEntry<T>
    {
        internal ConfigEntry(T value)
        {
            this.Value = value;
        }

        public T Value
        {
            get;
        }
    }
}
