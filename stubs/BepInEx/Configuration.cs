// Stand-in for BepInEx's configuration on a real file: "[section]" headers, "## " descriptions
// and "key = value" lines, in the invariant culture, enums by name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace BepInEx.Configuration
{
    public sealed class ConfigDefinition : IEquatable<ConfigDefinition>
    {
        /// <summary>
        /// Section and key go in unchecked here, whereas BepInEx's ConfigDefinition throws on
        /// characters such as '=', '[', ']' or line breaks and on surrounding whitespace.
        /// </summary>
        public ConfigDefinition(string section, string key)
        {
            Section = section;
            Key = key;
        }

        public string Section { get; }
        public string Key { get; }

        public bool Equals(ConfigDefinition other) => other != null && Section == other.Section && Key == other.Key;
        public override bool Equals(object obj) => Equals(obj as ConfigDefinition);
        public override int GetHashCode() => (Section, Key).GetHashCode();
        public override string ToString() => Section + "." + Key;
    }

    public abstract class AcceptableValueBase
    {
    }

    public class ConfigDescription
    {
        public ConfigDescription(string description, AcceptableValueBase acceptableValues = null, params object[] tags)
        {
            Description = description ?? "";
            AcceptableValues = acceptableValues;
            Tags = tags ?? Array.Empty<object>();
        }

        public string Description { get; }
        public AcceptableValueBase AcceptableValues { get; }
        public object[] Tags { get; }
    }

    public abstract class ConfigEntryBase
    {
        protected ConfigEntryBase(ConfigDefinition definition, ConfigDescription description)
        {
            Definition = definition;
            Description = description ?? new ConfigDescription("");
        }

        public ConfigDefinition Definition { get; }
        public ConfigDescription Description { get; }
        public abstract object BoxedValue { get; set; }

        public string GetSerializedValue() => BoxedValue switch
        {
            IFormattable value => value.ToString(null, CultureInfo.InvariantCulture),
            object value => value.ToString()
        };

        /// <summary>
        /// Malformed text throws here (FormatException, or ArgumentException for an unknown enum
        /// name), where BepInEx logs a warning and keeps the old value.
        /// </summary>
        public void SetSerializedValue(string text)
        {
            Type type = BoxedValue.GetType();
            BoxedValue = type.IsEnum ? Enum.Parse(type, text, true) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }

    public sealed class ConfigEntry<T> : ConfigEntryBase
    {
        private readonly ConfigFile m_file;
        private T m_value;

        internal ConfigEntry(ConfigFile file, ConfigDefinition definition, T defaultValue, ConfigDescription description) : base(definition, description)
        {
            m_file = file;
            m_value = defaultValue;
        }

        public event EventHandler SettingChanged;

        public T Value
        {
            get => m_value;
            // No clamping to the description's acceptable values happens here, while BepInEx's
            // ConfigEntry clamps each value it is given before comparing.
            set
            {
                if (Equals(m_value, value)) return;
                m_value = value;
                m_file.SaveOnSet();
                SettingChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public override object BoxedValue { get => Value; set => Value = (T)value; }
    }

    public class ConfigFile
    {
        private readonly Dictionary<ConfigDefinition, ConfigEntryBase> m_entries = new Dictionary<ConfigDefinition, ConfigEntryBase>();

        private readonly string m_path;

        private bool m_reloading;

        public ConfigFile(string configPath, bool saveOnInit)
        {
            m_path = configPath;
            if (File.Exists(configPath)) Reload();
            else if (saveOnInit) Save();
        }

        // Keys read from the file that nothing has bound; Save keeps them.
        private Dictionary<ConfigDefinition, string> OrphanedEntries { get; } = new Dictionary<ConfigDefinition, string>();

        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, ConfigDescription configDescription = null)
        {
            var definition = new ConfigDefinition(section, key);
            if (m_entries.TryGetValue(definition, out ConfigEntryBase bound)) return (ConfigEntry<T>)bound;
            var entry = new ConfigEntry<T>(this, definition, defaultValue, configDescription);
            if (OrphanedEntries.TryGetValue(definition, out string text))
            {
                entry.SetSerializedValue(text);
                OrphanedEntries.Remove(definition);
            }
            m_entries[definition] = entry;
            Save();
            return entry;
        }

        // A value set in code reaches the file at once; one read from the file during a reload
        // does not write it back.
        internal void SaveOnSet()
        {
            if (!m_reloading) Save();
        }

        public void Reload()
        {
            m_reloading = true;
            try
            {
                OrphanedEntries.Clear();
                string section = "";
                foreach (string raw in File.ReadAllLines(m_path))
                {
                    string line = raw.Trim();
                    if (line.StartsWith("[") && line.EndsWith("]")) section = line.Substring(1, line.Length - 2);
                    else if (line.Length > 0 && !line.StartsWith("#") && line.Contains("="))
                    {
                        int split = line.IndexOf('=');
                        var definition = new ConfigDefinition(section, line.Substring(0, split).Trim());
                        string value = line.Substring(split + 1).Trim();
                        if (m_entries.TryGetValue(definition, out ConfigEntryBase entry)) entry.SetSerializedValue(value);
                        else OrphanedEntries[definition] = value;
                    }
                }
            }
            finally
            {
                m_reloading = false;
            }
        }

        /// <summary>
        /// Only '## ' descriptions are written, while a BepInEx cfg file also gets a header and '#
        /// Setting type' and '# Default value' lines for each entry.
        /// </summary>
        public void Save()
        {
            var lines = new List<string>();
            var rows = m_entries.Values.Select(entry => (entry.Definition, entry.Description.Description, Value: entry.GetSerializedValue()))
                .Concat(OrphanedEntries.Select(orphan => (orphan.Key, "", orphan.Value)));
            foreach (var section in rows.GroupBy(row => row.Item1.Section).OrderBy(group => group.Key, StringComparer.Ordinal))
            {
                lines.Add($"[{section.Key}]");
                lines.Add("");
                foreach (var row in section)
                {
                    if (row.Item2.Length > 0) lines.Add("## " + row.Item2);
                    lines.Add($"{row.Item1.Key} = {row.Value}");
                    lines.Add("");
                }
            }
            Directory.CreateDirectory(Path.GetDirectoryName(m_path));
            File.WriteAllLines(m_path, lines);
        }
    }

    public struct KeyboardShortcut
    {
        private readonly KeyCode[] m_modifiers;

        public KeyboardShortcut(KeyCode mainKey, params KeyCode[] modifiers)
        {
            MainKey = mainKey;
            m_modifiers = modifiers;
        }

        public KeyCode MainKey { get; }
        public IEnumerable<KeyCode> Modifiers => m_modifiers ?? Enumerable.Empty<KeyCode>();
    }
}
