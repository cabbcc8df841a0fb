using System;
using System.Collections.Generic;
using System.Threading;

namespace RalviVik.Generic.Dictionaries
{
    /// <summary>
    /// Holds the shared read lock from construction until disposal, so writers block for the whole
    /// enumeration. The caller must dispose it, as foreach does, or writers wait indefinitely,
    /// since the finalizer cannot release a lock owned by another thread.
    /// </summary>
    internal class ConcurrentDictionaryDecoratorEnumerator<TKey,TValue> : IEnumerator<KeyValuePair<TKey, TValue>>
    {
        private IEnumerator<KeyValuePair<TKey, TValue>> inner;
        private ReaderWriterLockSlim rwl;
        private bool _disposed = false;

        internal ConcurrentDictionaryDecoratorEnumerator(ReaderWriterLockSlim rwl, IEnumerator<KeyValuePair<TKey, TValue>> inner)
        {
            // The lock is taken before the fields are assigned, so the enumerator only exists
            // while the read lock is held.
            rwl.EnterReadLock();
            this.inner = inner;
            this.rwl = rwl;
        }

        public KeyValuePair<TKey, TValue> Current
        {
            get { return inner.Current; }
        }

        ~ConcurrentDictionaryDecoratorEnumerator() 
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // The guard keeps the read lock from being released twice when Dispose is called
            // more than once; the finalizer thread does not own the lock and must not release it.
            if (!this._disposed)
            {
                if (disposing)
                    rwl.ExitReadLock();

                this._disposed = true;
            }
        }

        object System.Collections.IEnumerator.Current
        {
            get { return inner.Current; }
        }

        public bool MoveNext()
        {
            return inner.MoveNext();
        }

        public void Reset()
        {
            inner.Reset();
        }

    }
}
