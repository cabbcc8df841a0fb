/*
 * Pool built on a first-in, first-out queue container.
 */
namespace RalviVik.Generic
{
    public class QueuedPool<T> : GenericPool<T>
    {
        public QueuedPool(System.Func<T> objectCreator)
            : base(objectCreator, new QueuedPoolContainer<T>()) { }
    }
}
