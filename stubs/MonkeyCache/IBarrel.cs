// Stand-in for MonkeyCache (MonkeyCache.IBarrel): the cache interface that the library calls. Only the members
// called in this project are declared.
using System;
using Newtonsoft.Json;

namespace MonkeyCache
{
    public interface IBarrel
    {
        /// <summary>
        /// Stores data under key until now + expireIn, replacing an earlier entry. A string is
        /// stored as it is; anything else as JSON.
        /// </summary>
        void Add<T>(string key, T data, TimeSpan expireIn, string eTag = null, JsonSerializerSettings jsonSerializationSettings = null);

        /// <summary>
        /// The stored data, expired or not; default(T) when there is no entry.
        /// </summary>
        T Get<T>(string key, JsonSerializerSettings jsonSettings = null);

        /// <summary>
        /// Removes the entries under the given keys.
        /// </summary>
        void Empty(params string[] key);

        /// <summary>
        /// Removes every entry whose expiry has passed.
        /// </summary>
        void EmptyExpired();

        /// <summary>
        /// True when the entry's expiry has passed, and when there is no entry.
        /// </summary>
        bool IsExpired(string key);
    }
}
