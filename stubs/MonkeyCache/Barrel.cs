// Stand-in for MonkeyCache.FileStore (MonkeyCache.FileStore.Barrel): a small file store with expiry. Each entry is
// one JSON file (key, data, eTag, expiry in UTC) in a folder named after Barrel.ApplicationId under the device's
// cache folder: SELVETOR_DEVICE_DIR/cache when that variable is set, else selvetor-device/cache in the system temp
// folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace MonkeyCache.FileStore
{
    public class Barrel : IBarrel
    {
        private const string DeviceDirVariable = "SELVETOR_DEVICE_DIR";
        private static readonly object InstanceLock = new object();
        private static Barrel instance;

        private readonly object fileLock = new object();
        private readonly string cacheDirectory;

        /// <summary>
        /// Names the folder of the cache. Set it before the first use of Current.
        /// </summary>
        public static string ApplicationId { get; set; } = string.Empty;

        public static IBarrel Current
        {
            get
            {
                lock (InstanceLock)
                {
                    if (instance == null)
                    {
                        if (string.IsNullOrWhiteSpace(ApplicationId))
                        {
                            throw new InvalidOperationException("Barrel.ApplicationId must be set before the barrel is used.");
                        }

                        instance = new Barrel(Path.Combine(GetDeviceDirectory(), "cache", ApplicationId));
                    }

                    return instance;
                }
            }
        }

        private Barrel(string cacheDirectory)
        {
            this.cacheDirectory = cacheDirectory;
            Directory.CreateDirectory(cacheDirectory);
        }

        public void Add<T>(string key, T data, TimeSpan expireIn, string eTag = null, JsonSerializerSettings jsonSerializationSettings = null)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                throw new ArgumentException("key can not be null or empty.", nameof(key));
            }

            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            var entry = new Entry
            {
                Key = key,
                Data = data is string text ? text : JsonConvert.SerializeObject(data, jsonSerializationSettings),
                ETag = eTag,
                ExpirationDate = DateTime.UtcNow.Add(expireIn)
            };

            lock (fileLock)
            {
                File.WriteAllText(GetPath(key), JsonConvert.SerializeObject(entry));
            }
        }

        public T Get<T>(string key, JsonSerializerSettings jsonSettings = null)
        {
            var entry = Read(key);
            if (entry?.Data == null)
            {
                return default;
            }

            if (typeof(T) == typeof(string))
            {
                return (T)(object)entry.Data;
            }

            return JsonConvert.DeserializeObject<T>(entry.Data, jsonSettings);
        }

        public void Empty(params string[] key)
        {
            lock (fileLock)
            {
                foreach (var k in key ?? Array.Empty<string>())
                {
                    if (string.IsNullOrWhiteSpace(k))
                    {
                        continue;
                    }

                    var path = GetPath(k);
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                }
            }
        }

        public void EmptyExpired()
        {
            lock (fileLock)
            {
                foreach (var path in Directory.GetFiles(cacheDirectory, "*.json"))
                {
                    var entry = ReadFile(path);
                    if (entry == null || entry.ExpirationDate < DateTime.UtcNow)
                    {
                        File.Delete(path);
                    }
                }
            }
        }

        public bool IsExpired(string key)
        {
            var entry = Read(key);
            return entry == null || entry.ExpirationDate < DateTime.UtcNow;
        }

        private Entry Read(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                return null;
            }

            lock (fileLock)
            {
                var path = GetPath(key);
                return File.Exists(path) ? ReadFile(path) : null;
            }
        }

        /// <summary>
        /// A file that cannot be read as an entry counts as no entry.
        /// </summary>
        private static Entry ReadFile(string path)
        {
            try
            {
                return JsonConvert.DeserializeObject<Entry>(File.ReadAllText(path));
            }
            catch (JsonException)
            {
                return null;
            }
            catch (IOException)
            {
                return null;
            }
        }

        /// <summary>
        /// Keys may hold any characters, so the file is named after a hash of the key.
        /// </summary>
        private string GetPath(string key)
        {
            var hash = SHA256.HashData(Encoding.UTF8.GetBytes(key));
            return Path.Combine(cacheDirectory, Convert.ToHexString(hash).ToLowerInvariant() + ".json");
        }

        private static string GetDeviceDirectory()
        {
            var deviceDirectory = Environment.GetEnvironmentVariable(DeviceDirVariable);
            return string.IsNullOrWhiteSpace(deviceDirectory)
                ? Path.Combine(Path.GetTempPath(), "selvetor-device")
                : deviceDirectory;
        }

        private class Entry
        {
            public string Key { get; set; }
            public string Data { get; set; }
            public string ETag { get; set; }
            public DateTime ExpirationDate { get; set; }
        }
    }
}
