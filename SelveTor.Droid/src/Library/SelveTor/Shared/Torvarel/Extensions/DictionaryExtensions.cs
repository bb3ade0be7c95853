using System.Collections.Generic;

namespace Library.SelveTor.Shared.Torvarel.Extensions
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Copies every entry of the target into the source, overwriting existing keys.
        /// </summary>
        /// <returns>The source dictionary.</returns>
        public static IDictionary<TKey, TValue> MergeWith<TKey, TValue>(this IDictionary<TKey, TValue> source, IDictionary<TKey, TValue> target)
        {
            // A null target leaves the source unchanged; a null source is returned as null.
            if (source != null && target != null)
            {
                foreach (var pair in target)
                {
                    // On duplicate keys the target's value wins.
                    source[pair.Key] = pair.Value;
                }
            }

            return source;
        }
    }
}
