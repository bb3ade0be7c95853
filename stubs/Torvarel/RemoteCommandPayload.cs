// Stand-in for the analytics SDK's C# wrapper (Torvarel): the key/value payload of a remote command response.

using System.Collections.Generic;

namespace Torvarel
{
    public class RemoteCommandPayload
    {
        readonly IDictionary<string, object> values;

        public RemoteCommandPayload(IDictionary<string, object> values)
        {
            this.values = values;
        }

        public bool ContainsKey(string key)
        {
            return values.ContainsKey(key);
        }

        /// <summary>
        /// Returns default(T) when the key is missing or its value is not a T.
        /// </summary>
        public T GetValueForKey<T>(string key)
        {
            if (values.TryGetValue(key, out var value) && value is T typedValue)
            {
                return typedValue;
            }

            return default;
        }
    }
}
