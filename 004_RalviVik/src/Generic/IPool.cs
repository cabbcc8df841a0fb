/*
 * Contract for a pool that hands out, creates and takes back objects.
 */
using System;

namespace RalviVik.Generic
{
    public interface IPool<T>
    {
        T GetOrCreateObject();
        T CreateObjectAndCleanPool();
        System.Func<T, bool> Condition { get; set; }
        void Recycle(T o);
        bool IsEmpty { get; }
    }
}
