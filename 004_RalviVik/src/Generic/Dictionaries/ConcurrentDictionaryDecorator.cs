/*
 * Wraps an IDictionary so that most operations run under one ReaderWriterLockSlim: most lookups
 * and counts take the shared read lock and can overlap, while mutations take the exclusive write
 * lock. GetOrAdd, TryRemove and AddOrUpdate do both their check and their change under one lock,
 * so no other writer can come between the two steps. Enumeration returns an enumerator that holds
 * the read lock until it is disposed. Instances come from ToThreadSafe, which stores the given
 * dictionary itself, so code still holding the original reference reaches it without the lock.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using RalviVik.Generic.Dictionaries;

namespace RalviVik.Generic.Dictionaries
{

    public class ConcurrentDictionaryDecorator<TKey, TValue> : IDictionary<TKey, TValue> 
    {

        IDictionary<TKey, TValue> inner;
        /// <summary>
        /// The lock uses the default no-recursion policy, so a thread that already holds it cannot
        /// enter it again. Calling back into this dictionary from a value factory, or while
        /// enumerating it on the same thread, throws LockRecursionException.
        /// </summary>
        ReaderWriterLockSlim rwl = new ReaderWriterLockSlim();

        /// <summary>
        /// Internal, so callers obtain an instance through ToThreadSafe.
        /// </summary>
        internal ConcurrentDictionaryDecorator(IDictionary<TKey, TValue> inner)
        {
            this.inner = inner;
        }

        public void Add(TKey key, TValue value)
        {
            rwl.EnterWriteLock();
            try
            {
                inner.Add(key, value);
            }
            finally
            {
                rwl.ExitWriteLock();
            }
        }

        public bool ContainsKey(TKey key)
        {
            rwl.EnterReadLock();
            try
            {
                return inner.ContainsKey(key);
            }
            finally
            {
                rwl.ExitReadLock();
            }
        }

        public ICollection<TKey> Keys
        {
            get 
            {
                rwl.EnterReadLock();
                try
                {
                    return inner.Keys;
                }
                finally
                {
                    rwl.ExitReadLock();
                }
            }
        }

        public bool Remove(TKey key)
        {
            rwl.EnterWriteLock();
            try
            {
                return inner.Remove(key);
            }
            finally
            {
                rwl.ExitWriteLock();
            }
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            rwl.EnterWriteLock();
            try
            {
                return inner.TryGetValue(key, out value);
            }
            finally
            {
                rwl.ExitWriteLock();
            }
        }

        public ICollection<TValue> Values
        {
            get { return inner.Values; }
        }

        public TValue this[TKey key]
        {
            get
            {
                rwl.EnterReadLock();
                try
                {
                    return inner[key];
                }
                finally
                {
                    rwl.ExitReadLock();
                }
            }
            set
            {
                rwl.EnterWriteLock();
                try
                {
                    inner[key] = value;
                }
                finally
                {
                    rwl.ExitWriteLock();
                }
            }
        }

        public void Add(KeyValuePair<TKey, TValue> item)
        {
            rwl.EnterWriteLock();
            try
            {
                inner.Add(item);
            }
            finally
            {
                rwl.ExitWriteLock();
            }
        }

        public void Clear()
        {
            rwl.EnterWriteLock();
            try
            {
                inner.Clear();
            }
            finally
            {
                rwl.ExitWriteLock();
            }
        }

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            rwl.EnterReadLock();
            try
            {
                return inner.Contains(item);
            }
            finally
            {
                rwl.ExitReadLock();
            }
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            rwl.EnterReadLock();
            try
            {
                inner.CopyTo(array, arrayIndex);
            }
            finally
            {
                rwl.ExitReadLock();
            }
        }

        public int Count
        {
            get 
            {
                rwl.EnterReadLock();
                try
                {
                    return inner.Count;
                }
                finally
                {
                    rwl.ExitReadLock();
                }
            }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            rwl.EnterWriteLock();
            try
            {
                return inner.Remove(item);
            }
            finally
            {
                rwl.ExitWriteLock();
            }
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            // The enumerator enters the read lock in its constructor and leaves it on Dispose, so
            // writers on other threads block until the foreach over this dictionary finishes.
            return new ConcurrentDictionaryDecoratorEnumerator<TKey, TValue>(rwl, inner.GetEnumerator());
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return new ConcurrentDictionaryDecoratorEnumerator<TKey, TValue>(rwl, inner.GetEnumerator());
        }

        /// <summary>
        /// Atomic get-or-create. Only one thread at a time can hold the upgradeable read lock, so
        /// two callers asking for the same missing key cannot both run the factory, while plain
        /// readers keep going until the write lock is entered.
        /// </summary>
        public TValue GetOrAdd(TKey key, Func<TKey, TValue> valueFactory)
        {
            rwl.EnterUpgradeableReadLock();
            try
            {
                TValue value;
                if (!inner.TryGetValue(key, out value))
                {
                    // Upgrading waits for current readers to leave. The factory runs while the
                    // write lock is held, so it blocks all other access for its duration and must
                    // not touch this dictionary.
                    rwl.EnterWriteLock();
                    try
                    {
                        // value doesn't exist. Calculate it and store it in the cache:
                        value = valueFactory(key);
                        inner[key] = value;
                    }
                    finally
                    {
                        rwl.ExitWriteLock();
                    }
                }
                return value;

            }
            finally
            {
                rwl.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Works like the factory overload but takes a precomputed value: an existing entry wins
        /// and is returned, and the supplied value is stored and returned only when the key is
        /// absent.
        /// </summary>
        public TValue GetOrAdd(TKey key, TValue value)
        {
            rwl.EnterUpgradeableReadLock();
            try
            {
                TValue value2;

                if (inner.TryGetValue(key, out value2))
                {
                    return value2;
                }

                rwl.EnterWriteLock();
                try
                {
                    inner[key] = value;
                    return value;
                }
                finally
                {
                    rwl.ExitWriteLock();
                }

            }
            finally
            {
                rwl.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Lookup and removal share one write lock, so the value reported is exactly the one
        /// removed. On a miss, value is set to default(TValue), for example null or 0.
        /// </summary>
        public bool TryRemove(TKey key, out TValue value)
        {
            rwl.EnterWriteLock();
            try
            {
                if (inner.TryGetValue(key, out value))
                {
                    inner.Remove(key);
                    return true;
                }
                else
                {
                    value = default(TValue);
                    return false;
                }
            }
            finally
            {
                rwl.ExitWriteLock();
            }
        }

        /// <summary>
        /// Runs under one write lock. If the key exists, the factory gets the current value and its
        /// result replaces it; otherwise addValue is stored. For a counter, AddOrUpdate("x", 1, (k,
        /// v) =&gt; v + 1) stores 1 on the first call, then 2 and 3 on later calls.
        /// </summary>
        public TValue AddOrUpdate(TKey key, TValue addValue, Func<TKey, TValue, TValue> updateValueFactory)
        {
            rwl.EnterWriteLock();
            try
            {
                TValue value;

                if (inner.TryGetValue(key, out value))
                {
                    // An assignment expression yields the assigned value, which becomes the return
                    // value.
                    return inner[key] = updateValueFactory(key, value);
                }
                else
                {
                    return inner[key] = addValue;
                }
            }
            finally
            {
                rwl.ExitWriteLock();
            }
        }
    }

}

namespace RalviVik.Generic
{

    public static class ConcurrentDictionaryDecoratorExtensions
    {
        /// <summary>
        /// The decorator and the dictionary passed in share the same storage.
        /// </summary>
        public static ConcurrentDictionaryDecorator<TKey, TValue> ToThreadSafe<TKey, TValue>(this IDictionary<TKey, TValue> dictionary)
        {
            return new ConcurrentDictionaryDecorator<TKey, TValue>(dictionary);
        }
    }

}
