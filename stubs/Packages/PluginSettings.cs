// Stand-in for Xam.Plugins.Settings (Plugin.Settings): key/value settings kept in a JSON file (path: GARMEREL_SETTINGS, else the user's app-data folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    /// <summary>
    /// Only string, bool and int values are offered here; the plugin's interface also has overloads
    /// for other types, such as long, double, Guid and DateTime.
    /// </summary>
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue);
        bool GetValueOrDefault(string key, bool defaultValue);
        int GetValueOrDefault(string key, int defaultValue);
        bool AddOrUpdateValue(string key, string value);
        bool AddOrUpdateValue(string key, bool value);
        bool AddOrUpdateValue(string key, int value);
        void Remove(string key);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        static readonly Lazy<ISettings> implementation = new Lazy<ISettings>(() => new JsonFileSettings());

        public static ISettings Current => implementation.Value;
    }

    /// <summary>Each change is written through to the file at once; the file is read on every call so tests may swap it.</summary>
    class JsonFileSettings : ISettings
    {
        static readonly object gate = new object();

        static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("GARMEREL_SETTINGS");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Garmerel", "settings.json");
                return path;
            }
        }

        static Dictionary<string, string> Load(string path)
        {
            if (!File.Exists(path))
                return new Dictionary<string, string>();
            return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>();
        }

        static void Save(string path, Dictionary<string, string> values)
        {
            string folder = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(folder))
                Directory.CreateDirectory(folder);
            File.WriteAllText(path, JsonSerializer.Serialize(values, new JsonSerializerOptions { WriteIndented = true }));
        }

        public string GetValueOrDefault(string key, string defaultValue)
        {
            lock (gate)
                return Load(FilePath).TryGetValue(key, out string value) ? value : defaultValue;
        }

        public bool GetValueOrDefault(string key, bool defaultValue)
        {
            return bool.TryParse(GetValueOrDefault(key, (string)null), out bool value) ? value : defaultValue;
        }

        public int GetValueOrDefault(string key, int defaultValue)
        {
            return int.TryParse(GetValueOrDefault(key, (string)null), out int value) ? value : defaultValue;
        }

        public bool AddOrUpdateValue(string key, string value)
        {
            lock (gate)
            {
                string path = FilePath;
                var values = Load(path);
                if (values.TryGetValue(key, out string old) && old == value)
                    return false;
                values[key] = value;
                Save(path, values);
                return true;
            }
        }

        public bool AddOrUpdateValue(string key, bool value)
        {
            return AddOrUpdateValue(key, value.ToString());
        }

        public bool AddOrUpdateValue(string key, int value)
        {
            return AddOrUpdateValue(key, value.ToString());
        }

        public void Remove(string key)
        {
            lock (gate)
            {
                string path = FilePath;
                var values = Load(path);
                if (values.Remove(key))
                    Save(path, values);
            }
        }
    }
}
