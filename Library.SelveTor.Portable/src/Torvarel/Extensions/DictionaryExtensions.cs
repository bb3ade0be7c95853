/*
 * Dictionary helpers that change the source dictionary in place and return that same instance, so
 * calls can be chained. A null source or target leaves the source unchanged.
 */
using System.Collections.Generic;
using System.Linq;

namespace Library.SelveTor.Portable.Torvarel.Extensions
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Copies each target pair into source with the indexer. Target values overwrite matching
        /// keys and new keys are added; target itself is not changed.
        /// </summary>
        public static Dictionary<TKey, TValue> MergeWith<TKey, TValue>(this Dictionary<TKey, TValue> source, Dictionary<TKey, TValue> target)
        {     
            if (source != null && target != null)
            {
                foreach (var t in target)
                {
                    source[t.Key] = t.Value;
                }
            }

            return source;
        }

        public static Dictionary<TKey, object> SwapNullValuesWithEmptyString<TKey>(this Dictionary<TKey, object> source)
        {
            if (source != null)
            {
                // Iterates over a copied list of pairs so the dictionary is not changed while it
                // is being enumerated.
                foreach (var kvp in source.ToList())
                {
                    if (kvp.Value == null)
                        source[kvp.Key] = string.Empty; 
                }
            }

            return source;
        }
    }
}
