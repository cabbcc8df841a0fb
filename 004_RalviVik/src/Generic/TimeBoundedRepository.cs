using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace RalviVik.Generic
{
    /// <summary>
    /// Stores values for a time-limit and automatically refreshes them on request if their
    /// time is over.
    /// </summary>
    /// <typeparam name="K"></typeparam>
    /// <typeparam name="V"></typeparam>
    public class TimeBoundedRepository<K, V> : IDisposable
    {
        #region Private fields

        private Func<K, V> valueFactory;
        private Func<K, V, V> valueRefresher;
        /// <summary>
        /// Each entry pairs an expiry time with its value. Item1 is the moment the value goes
        /// stale, not the moment it was created.
        /// </summary>
        private ConcurrentDictionary<K, Tuple<DateTime, V>> cache;
        private TimeSpan instanceLifeTime;
        private Task cleaningTask;
        private CancellationTokenSource cleaningTaskCancellationTokenSource;
        private bool disposed;

        #endregion

        /// <summary>
        /// Time required until a stored value gets considered over-age.
        /// </summary>
        public TimeSpan InstanceLifeTime
        {
            get { return instanceLifeTime; }
            set { instanceLifeTime = value; }
        }

        /// <summary>
        /// Serializes refreshes so that only one thread at a time calls valueRefresher.
        /// </summary>
        private object syncLock = new object();
        /// <summary>
        /// Creates an instance of the class.
        /// </summary>
        /// <param name="valueFactory">A function to create the actual value.</param>
        /// <param name="valueRefresher">A function to refresh the actual value, when outdated.</param>
        /// <param name="refreshTimeout">A time that the value is considered valid.</param>
        public TimeBoundedRepository(Func<K, V> valueFactory, Func<K, V, V> valueRefresher, TimeSpan refreshTimeout)
        {
            cache = new ConcurrentDictionary<K, Tuple<DateTime, V>>();
            this.valueFactory = valueFactory;
            this.valueRefresher = valueRefresher;
            this.instanceLifeTime = refreshTimeout;
        }

        /// <summary>
        /// Creates an instance of the class.
        /// </summary>
        /// <param name="valueFactory">A function to create the actual value.</param>
        /// <param name="valueRefresher">A function to refresh the actual value, when outdated.</param>
        /// <param name="refreshTimeout">A time that the value is considered valid.</param>
        /// <param name="comparer">Comparer to use when comparing keys.</param>
        public TimeBoundedRepository(
            Func<K, V> valueFactory,
            Func<K, V, V> valueRefresher,
            TimeSpan refreshTimeout,
            IEqualityComparer<K> comparer)
        {
            cache = new ConcurrentDictionary<K, Tuple<DateTime, V>>(comparer);
            this.valueFactory = valueFactory;
            this.valueRefresher = valueRefresher;
            this.instanceLifeTime = refreshTimeout;
        }

        /// <summary>
        /// Used to get a valid value stored internally or create a new one if does not exists.
        /// The method automatically refreshes out dated values.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public V GetOrCreate(K key)
        {
            // GetOrAdd may run valueFactory more than once for the same key under contention, and
            // only one of the results is stored. The expiry is now plus InstanceLifeTime; for
            // example, 10:00:00 plus 5 minutes expires at 10:05:00.
            var instance = cache.GetOrAdd(key, kx => Tuple.Create(DateTime.Now + this.instanceLifeTime, valueFactory(kx)));
            if (IsOutOfDate(instance.Item1))
            {
                lock (syncLock)
                {
                    // Second check under the lock. A thread that waited on the lock still holds
                    // its old tuple and re-tests that tuple's own expiry, not the dictionary's
                    // current entry.
                    if (IsOutOfDate(instance.Item1))
                    {
                        var valueToCache = this.valueRefresher(key, instance.Item2);
                        instance = Tuple.Create(DateTime.Now + this.instanceLifeTime, valueToCache);
                        // The indexer overwrites the entry, replacing any tuple another thread has
                        // stored for this key in the meantime.
                        this.cache[key] = instance;
                    }
                }
            }
            return instance.Item2;
        }

        /// <summary>
        /// Returns true whether the supplied date is out dated, i.e. if it is before DateTime.Now.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        private static bool IsOutOfDate(DateTime dateTime)
        {
            return DateTime.Now > dateTime;
        }

        /// <summary>
        /// Deletes the supplied key and its corresponding value from the cache.
        /// </summary>
        /// <param name="key"></param>
        public void Invalidate(K key)
        {
            V value;
            this.TryRemove(key, out value);
        }

        /// <summary>
        /// Deletes all out dated values stored.
        /// </summary>
        private void DeleteAllOutDated()
        {
            // Item1 already holds the expiry, so subtracting InstanceLifeTime again means an entry
            // is only removed one full lifetime after it went stale. For example, with a 5 minute
            // lifetime, an entry expiring at 10:05 is removed only after 10:10.
            var deadline = DateTime.Now - this.instanceLifeTime;
            // ToArray snapshots the matches, so removal does not run while the dictionary is being
            // enumerated.
            var itemsToDelete = this.cache.Where(item => deadline > item.Value.Item1).ToArray();
            Tuple<DateTime, V> valueToRemove;
            foreach (var item in itemsToDelete)
            {
                if (deadline > item.Value.Item1)
                {
                    this.cache.TryRemove(item.Key, out valueToRemove);
                }
            }
        }

        /// <summary>
        /// Enables or disables the automatic cleaning of the out dated elements.
        /// </summary>        
        public bool AutoClean
        {
            get { return this.cleaningTask != null; }
            set
            {
                if (value && this.cleaningTask == null)
                {
                    var tokenSource = new CancellationTokenSource();
                    this.cleaningTaskCancellationTokenSource = tokenSource;
                    this.cleaningTask = Task.Factory.StartNew(() =>
                    {
                        while (true)
                        {
                            // Waits up to 3000 ms between sweeps. The wait returns true as soon as
                            // the token is cancelled, which ends the loop.
                            if (tokenSource.Token.WaitHandle.WaitOne(3000)) // 3 seconds
                            {
                                return;
                            }
                            this.DeleteAllOutDated();
                        }
                    },
                        this.cleaningTaskCancellationTokenSource.Token);
                }
                else if (!value && this.cleaningTask != null)
                {
                    // Cancelling only signals the loop; it does not wait for the task to finish. A
                    // sweep that is already running completes on its own.
                    this.cleaningTaskCancellationTokenSource.Cancel();
                    this.cleaningTaskCancellationTokenSource = null;
                    this.cleaningTask = null;
                }
            }
        }

        /// <summary>
        /// Removes a key from the internal dictinary, returning its value.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool TryRemove(K key, out V value)
        {
            Tuple<DateTime, V> timeStampedValue = null;
            var removed = cache.TryRemove(key, out timeStampedValue);
            // TryRemove reports removal separately, so value falls back to default(V) when the key
            // is absent.
            if (removed && timeStampedValue != null)
            {
                value = timeStampedValue.Item2;
            }
            else
            {
                value = default(V);
            }
            return removed;
        }



        #region IDisposable Members

        /// <summary>
        /// Cancels the autocleaning task.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Cancels the autocleaning task.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // Only the managed path cancels the cleaning task. The finalizer path must not
                // touch other managed objects.
                if (disposing && this.cleaningTask != null)
                {
                    cleaningTaskCancellationTokenSource.Cancel();
                }
                this.disposed = true;
            }
        }

        ~TimeBoundedRepository()
        {
            Dispose(false);
        }

        #endregion
    }
}
