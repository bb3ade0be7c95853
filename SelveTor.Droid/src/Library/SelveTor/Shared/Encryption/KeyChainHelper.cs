using System.Collections.Generic;
using Microsoft.Maui.Storage;
using Newtonsoft.Json;

namespace Library.SelveTor.Shared.Encryption
{
    /// <summary>
    /// Named entries in the device's secure storage. Each entry holds a pair: Key is the stored
    /// value itself (a token, an id or an e-mail) and Value an optional second part, such as the
    /// token type of the "Bearer" entry or the expiry of an anonymous token.
    /// </summary>
    public class KeyChainHelper
    {
        /// <summary>
        /// An entry that was never stored gives a pair of nulls.
        /// </summary>
        public KeyValuePair<string, string> GetKeyChainValue(string name)
        {
            var stored = SecureStorage.GetAsync(name).GetAwaiter().GetResult();
            if (string.IsNullOrEmpty(stored))
            {
                return new KeyValuePair<string, string>(null, null);
            }

            var pair = JsonConvert.DeserializeObject<string[]>(stored);
            return new KeyValuePair<string, string>(pair[0], pair[1]);
        }

        /// <summary>
        /// Replaces whatever the entry held before.
        /// </summary>
        public void AddKeyChainValue(string name, string key, string value = null)
        {
            SecureStorage.SetAsync(name, JsonConvert.SerializeObject(new[] { key, value })).GetAwaiter().GetResult();
        }

        public void RemoveKeyChainValue(string name)
        {
            SecureStorage.Remove(name);
        }
    }
}
