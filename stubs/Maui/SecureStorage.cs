// Stand-in for Microsoft.Maui.Essentials (Microsoft.Maui.Storage.SecureStorage): the device's secure storage of
// named strings. The device has no hardware keystore, so the entries are kept in the file "securestorage.json" in
// the folder "secure" of the device's data folder, where they last until they are removed.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace Microsoft.Maui.Storage
{
    public static class SecureStorage
    {
        private static readonly object Gate = new object();

        private static string StorePath => Path.Combine(DeviceFolders.Get("secure"), "securestorage.json");

        /// <summary>
        /// The stored value, or null when the key holds none.
        /// </summary>
        public static Task<string> GetAsync(string key)
        {
            lock (Gate)
            {
                return Task.FromResult(Read().TryGetValue(key, out var value) ? value : null);
            }
        }

        public static Task SetAsync(string key, string value)
        {
            lock (Gate)
            {
                var entries = Read();
                entries[key] = value;
                Write(entries);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// True when the key held a value.
        /// </summary>
        public static bool Remove(string key)
        {
            lock (Gate)
            {
                var entries = Read();
                var removed = entries.Remove(key);
                if (removed)
                {
                    Write(entries);
                }

                return removed;
            }
        }

        private static Dictionary<string, string> Read()
        {
            var path = StorePath;
            if (!File.Exists(path))
            {
                return new Dictionary<string, string>();
            }

            return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>();
        }

        private static void Write(Dictionary<string, string> entries)
        {
            File.WriteAllText(StorePath, JsonSerializer.Serialize(entries));
        }
    }
}
