// Stand-in for BepInEx, the plugin loader (a small working replacement): the plugin attributes, BaseUnityPlugin
// with its Config and Logger, and a config file that reads and writes the plugin's own .cfg.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using BepInEx.Configuration;
using BepInEx.Logging;
using UnityEngine;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version)
        {
            this.GUID = GUID;
            this.Name = Name;
            this.Version = Version;
        }

        public string GUID { get; }

        public string Name { get; }

        public string Version { get; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class BepInDependency : Attribute
    {
        /// <summary>
        /// The GUID is dropped here, unlike BepInEx, which keeps it as DependencyGUID so that its
        /// loader can order plugins and check that dependencies are present.
        /// </summary>
        public BepInDependency(string DependencyGUID)
        {
        }
    }

    public static class Paths
    {
        // BepInEx/config in the folder that the game runs in.
        public static string ConfigPath => Path.Combine(Directory.GetCurrentDirectory(), "BepInEx", "config");
    }

    public abstract class BaseUnityPlugin : MonoBehaviour
    {
        protected BaseUnityPlugin()
        {
            var info = GetType().GetCustomAttribute<BepInPlugin>();
            Config = new ConfigFile(Path.Combine(Paths.ConfigPath, info.GUID + ".cfg"));
            Logger = new ManualLogSource(info.Name);
        }

        public ConfigFile Config { get; }

        protected ManualLogSource Logger { get; }
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        private readonly string sourceName;

        public ManualLogSource(string sourceName)
        {
            this.sourceName = sourceName;
        }

        public void LogMessage(object data)
        {
            Console.WriteLine($"[Message:{sourceName}] {data}");
        }

        public void LogWarning(object data)
        {
            Console.WriteLine($"[Warning:{sourceName}] {data}");
        }
    }
}

namespace BepInEx.Configuration
{
    public class ConfigFile
    {
        private readonly string path;

        // The values the file holds, by section and key, as text.
        private readonly Dictionary<(string Section, string Key), string> fileValues = new Dictionary<(string, string), string>();

        private readonly List<(string Section, string Key, string Description, string DefaultValue, string Value)> entries =
            new List<(string, string, string, string, string)>();

        public ConfigFile(string path)
        {
            this.path = path;
            if (!File.Exists(path))
            {
                return;
            }
            var section = "";
            foreach (var line in File.ReadAllLines(path).Select(l => l.Trim()))
            {
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    section = line.Substring(1, line.Length - 2);
                }
                else if (!line.StartsWith("#") && line.Contains("="))
                {
                    var equals = line.IndexOf('=');
                    fileValues[(section, line.Substring(0, equals).Trim())] = line.Substring(equals + 1).Trim();
                }
            }
        }

        public bool SaveOnConfigSet { get; set; } = true;

        // The setting's value is the file's where the file holds it and it converts, else the default.
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, ConfigDescription configDescription)
        {
            var value = defaultValue;
            if (fileValues.TryGetValue((section, key), out var text))
            {
                try
                {
                    value = (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
                }
                catch (FormatException)
                {
                    new ManualLogSource("BepInEx").LogWarning($"Value \"{text}\" of setting [{section}] {key} can't be parsed and is ignored; the default is used");
                }
            }
            entries.Add((section, key, configDescription?.Description, Format(defaultValue), Format(value)));
            if (SaveOnConfigSet)
            {
                Save();
            }
            return new ConfigEntry<T>(value);
        }

        // Writes each setting under its section, with its description and default value.
        public void Save()
        {
            var lines = new List<string>();
            foreach (var section in entries.GroupBy(e => e.Section))
            {
                lines.Add($"[{section.Key}]");
                lines.Add("");
                foreach (var entry in section)
                {
                    lines.Add($"## {entry.Description}");
                    lines.Add($"# Default value: {entry.DefaultValue}");
                    lines.Add($"{entry.Key} = {entry.Value}");
                    lines.Add("");
                }
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines);
        }

        private static string Format(object value)
        {
            return value is bool flag ? (flag ? "true" : "false") : Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    public class ConfigEntry<T>
    {
        internal ConfigEntry(T value)
        {
            Value = value;
        }

        /// <summary>
        /// Value has no setter here, unlike BepInEx, whose ConfigEntry.Value can be set at run time
        /// and then raises SettingChanged.
        /// </summary>
        public T Value { get; }
    }

    public class ConfigDescription
    {
        /// <summary>
        /// The acceptableValues and tags are dropped here, unlike BepInEx, which keeps them as
        /// AcceptableValues and Tags.
        /// </summary>
        public ConfigDescription(string description, object acceptableValues = null, params object[] tags)
        {
            Description = description;
        }

        public string Description { get; }
    }
}
