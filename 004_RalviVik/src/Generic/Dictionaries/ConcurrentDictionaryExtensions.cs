using System;
using System.Collections.Concurrent;

namespace RalviVik.Generic.Dictionaries
{
    public static class ConcurrentDictionaryExtensions
    {

        /// <summary>
        /// This method is useful when you would normally call code like:
        ///   dictionary[key] = < value > 
        /// but you do not know how expensive it is to generate <value>. By using
        /// this method, you avoid the exepnsive <value> generation in the case where
        /// it is not needed (i.e. it already exists in the dictionary).
        /// 
        /// NOTE: since this method has to lock the dictionary in some way during
        /// add (to ensure that only one add operation is attempted on a given key by
        /// different threads) you should only use this method when you do not know how
        /// expensive <value> generation is.  Otherwise, you are simply paying coordination
        /// overhead to avoid an expense that you don't need to avoid (because it's
        /// soo cheap that you don't care).
        /// </summary>
        public static TValue GetOrAdd<TKey, TValue>(this ConcurrentDictionary<TKey, TValue> dict, TKey key, Func<TKey, TValue> generator, out bool added)
        {
            TValue value;

            do
            {
                if (dict.TryGetValue(key, out value))
                {
                    added = false;
                    return value;
                }

                value = generator(key);
            }
            while (!dict.TryAdd(key, value));

            added = true;
            return value;
        }


        // GetOrAdd and AddOrUpdate with a lazy value factory. That way the factory
        // is evaluated only for the value that actually ends up in the dictionary,
        // which matters when the factory method takes some time.

        public static V GetOrAddSafe<T, V>(this ConcurrentDictionary<T, Lazy<V>> dictionary, T key, Func<T, V> valueFactory)
        {
            // A fresh Lazy is built on every call, but only the stored instance is ever evaluated.
            // The factory therefore runs at most once per stored entry, even if several threads
            // race.
            Lazy<V> valueLazy = dictionary.GetOrAdd(key, new Lazy<V>(() => valueFactory(key)));
            return valueLazy.Value;
        }

        public static V AddOrUpdateSafe<T, V>(this ConcurrentDictionary<T, Lazy<V>> dictionary, T key, Func<T, V> addValueFactory, Func<T, V, V> updateValueFactory)
        {
            // The update lambda may run several times under contention. Each run only wraps a new
            // Lazy, and just the stored Lazy's Value is forced, which is when the old value is
            // read.
            Lazy<V> valueLazy = dictionary.AddOrUpdate(
                key,
                new Lazy<V>(() => addValueFactory(key)),
                (k, oldValue) => new Lazy<V>(() => updateValueFactory(k, oldValue.Value)));
            return valueLazy.Value;
        }

    }

}
