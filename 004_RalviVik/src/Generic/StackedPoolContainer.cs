using System.Collections.Generic;

namespace RalviVik.Generic
{
    /// <summary>
    /// Container of objects to be pooled, based on a stack in a LIFO data structure. 
    /// Since it is internal it is not syncronized.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    internal sealed class StackedPoolContainer<T> : IPoolContainer<T>
    {
        #region Private fields

        private Stack<T> stack = new Stack<T>();

        #endregion

        #region IPoolContainer<T> Members

        /// <summary>
        /// Callers must check this before TakeAway, because popping an empty stack throws.
        /// </summary>
        public bool IsEmpty
        {
            get { return stack.Count == 0; }
        }

        /// <summary>
        /// Returns the most recently recycled object first (LIFO). Throws InvalidOperationException
        /// when the container is empty.
        /// </summary>
        public T TakeAway()
        {
            return stack.Pop();
        }

        public void Recycle(T o)
        {
            stack.Push(o);
        }

        public void Clear()
        {
            stack.Clear();
        }

        #endregion
    }
}
