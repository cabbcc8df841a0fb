using System.Collections.Generic;

namespace RalviVik.Generic
{
    /// <summary>
    /// Container of objects to be pooled, based on a queue in a FIFO data structure. 
    /// Since it is internal it is not syncronized.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    internal sealed class QueuedPoolContainer<T> : IPoolContainer<T>
    {
        #region Private instance fields

        private Queue<T> q = new Queue<T>();

        #endregion

        #region IPoolContainer<T> Members

        /// <summary>
        /// Callers must check this before TakeAway, because taking from an empty queue throws.
        /// </summary>
        public bool IsEmpty
        {
            get { return q.Count == 0; }
        }

        /// <summary>
        /// Returns the oldest recycled object first (FIFO). Throws InvalidOperationException when
        /// the container is empty.
        /// </summary>
        public T TakeAway()
        {
            return q.Dequeue();
        }

        public void Recycle(T o)
        {
            q.Enqueue(o);
        }

        public void Clear()
        {
            q.Clear();
        }

        #endregion
    }
}
