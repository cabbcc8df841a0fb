namespace RalviVik.Generic
{
    /// <summary>
    /// Basic interface for specific pool containers.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IPoolContainer<T>
    {
        /// <summary>
        /// A query for the emptiness state of the pool.
        /// </summary>
        bool IsEmpty { get; }

        /// <summary>
        /// Takes an element from the pool and return it.
        /// After the call the corresponding object is no longer part of the pool.
        /// </summary>
        /// <returns></returns>
        T TakeAway();

        /// <summary>
        /// Sets the supplied object back to the pool.
        /// </summary>
        /// <param name="o"></param>
        void Recycle(T o);

        /// <summary>
        /// Removes all elements from the pool.
        /// </summary>
        void Clear();
    }
}
