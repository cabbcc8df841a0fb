/*
 * Pool built on a last-in, first-out stack container.
 */
namespace RalviVik.Generic
{
    public class Pool<T> : GenericPool<T>
    {
        public Pool(System.Func<T> objectCreator)
            : base(objectCreator, new StackedPoolContainer<T>()) { }
    }
}
