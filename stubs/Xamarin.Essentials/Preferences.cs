// Stand-in for Xamarin.Essentials.Preferences: the app's shared preferences, kept in a file under $HOME (a fresh HOME is a fresh device).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        static readonly object _lock = new object();

        public static string Get(string key, string defaultValue) => Read(key, defaultValue, s => s);

        public static bool Get(string key, bool defaultValue) => Read(key, defaultValue, bool.Parse);

        public static int Get(string key, int defaultValue) => Read(key, defaultValue, s => int.Parse(s, CultureInfo.InvariantCulture));

        public static long Get(string key, long defaultValue) => Read(key, defaultValue, s => long.Parse(s, CultureInfo.InvariantCulture));

        public static double Get(string key, double defaultValue) => Read(key, defaultValue, s => double.Parse(s, CultureInfo.InvariantCulture));

        public static DateTime Get(string key, DateTime defaultValue) => Read(key, defaultValue, s => DateTime.FromBinary(long.Parse(s, CultureInfo.InvariantCulture)));

        public static void Set(string key, string value) => Write(key, value);

        public static void Set(string key, bool value) => Write(key, value.ToString());

        public static void Set(string key, int value) => Write(key, value.ToString(CultureInfo.InvariantCulture));

        public static void Set(string key, long value) => Write(key, value.ToString(CultureInfo.InvariantCulture));

        public static void Set(string key, double value) => Write(key, value.ToString("R", CultureInfo.InvariantCulture));

        public static void Set(string key, DateTime value) => Write(key, value.ToBinary().ToString(CultureInfo.InvariantCulture));

        /// <summary>The preferences file of the device whose home is $HOME.</summary>
        static string FilePath => Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? AppContext.BaseDirectory, ".local", "share", "xamarin.essentials", "preferences.json");

        static T Read<T>(string key, T defaultValue, Func<string, T> parse)
        {
            lock (_lock)
                return Load().TryGetValue(key, out var value) && value != null ? parse(value) : defaultValue;
        }

        static void Write(string key, string value)
        {
            lock (_lock)
            {
                var values = Load();
                // As on Android, setting null removes the key.
                if (value == null)
                    values.Remove(key);
                else
                    values[key] = value;
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
            }
        }

        static Dictionary<string, string> Load()
        {
            var path = FilePath;
            // Every Get and Set rereads the whole file, so edits made to it from outside show at
            // once. Android's SharedPreferences serves reads from memory.
            return File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
        }
    }
}
