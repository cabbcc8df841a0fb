/*
 * Looks a key up through TryGetValue and returns default(TValue) when it is missing, so a missing
 * key and a stored default value look the same.
 */
using System.Collections.Generic;

namespace RalviVik.Generic
{
    public static class DictionaryExtensions
    {
        public static TValue GetOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dict, TKey key)
        {
            TValue value;
            if (dict.TryGetValue(key, out value))
            {
                return value;
            }

            return default(TValue);
        }
    }
}
