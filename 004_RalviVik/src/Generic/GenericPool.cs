/*
 * Hands out pooled objects that pass a test and builds new ones when none remain. Objects that
 * fail the test go to the BeforeThrowAway event instead of being reused. Storage lives in an
 * IPoolContainer, and calls that take or recycle objects are serialized on one lock, while tests,
 * handlers and creation run outside it. Dispose drains the container through the same event, and
 * after that getting an object throws.
 */
using System;
using System.Collections.Generic;

namespace RalviVik.Generic
{
    public class GenericPool<T> : IDisposable, IPool<T>
    {
        public GenericPool(Func<T> objectCreator, IPoolContainer<T> container)
        {
            this.objectCreator = objectCreator;
            this.container = container;
        }

        /// <summary>
        /// Stands in when BeforeThrowAway has no subscribers, so the handler can be invoked without
        /// a null check.
        /// </summary>
        private static void DoNotDoAnything(T o)
        {
        }

        private T GetOrCreateObjectImpl(Func<T, bool> condition)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(ToString());
            }

            // The event is read once, so the whole loop uses one handler snapshot even if
            // subscribers change meanwhile.
            var beforeThrowAwayCopy = BeforeThrowAway ?? DoNotDoAnything;

            T o;
            // If TakeAway yields A, which fails the test, then B, which passes, A goes to the
            // handler and B is returned; only an empty container ends the loop and leads to
            // creation.
            while (true)
            {
                lock (sync)
                {
                    if (container.IsEmpty)
                    {
                        break;
                    }

                    o = container.TakeAway();
                }

                // The test and the handler run after the lock is released, so a slow check does
                // not block other threads.
                if (condition(o))
                {
                    return o;
                }

                beforeThrowAwayCopy(o);
            }

            return objectCreator();
        }

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// From the finalizer (disposing false) only the flag is set and the container is left
        /// untouched.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
                if (disposing)
                {
                    var beforeThrowAwayCopy = BeforeThrowAway ?? DoNotDoAnything;
                    while (!container.IsEmpty)
                    {
                        beforeThrowAwayCopy(container.TakeAway());
                    }
                }
            }
        }
    
        ~GenericPool()
        {
            Dispose(false);
        }

        public Func<T, bool> Condition
        {
            get
            {
                return condition;
            }
            set
            {
                // Rejected because the parameterless GetOrCreateObject invokes this delegate
                // without a null check.
                if (value == null)
                {
                    throw new ArgumentException("The condition must not be null.", "Condition");
                }

                condition = value;
            }
        }

        public T GetOrCreateObject()
        {
            return GetOrCreateObjectImpl(condition);
        }

        public T GetOrCreateObject(Func<T, bool> condition)
        {
            return GetOrCreateObjectImpl(condition);
        }

        public bool IsEmpty { get { return container.IsEmpty; } }

        public void Recycle(T o)
        {
            lock (sync)
            {
                container.Recycle(o);
            }
        }

        /// <summary>
        /// Ignores the condition: every pooled object is discarded and a fresh one is returned.
        /// </summary>
        public T CreateObjectAndCleanPool()
        {
            var beforeThrowAwayCopy = BeforeThrowAway ?? DoNotDoAnything;
            var discarded = new List<T>();
            lock (sync)
            {
                while (!container.IsEmpty)
                {
                    discarded.Add(container.TakeAway());
                }

                container.Clear();
            }

            // Handlers run after the lock is released, over the snapshot taken under it.
            foreach (var d in discarded)
            {
                beforeThrowAwayCopy(d);
            }

            return objectCreator();
        }

        public event Action<T> BeforeThrowAway;

        private object sync = new object();

        // **Default condition: all given objects are suitable**
        private Func<T, bool> condition = t => true;
        private Func<T> objectCreator;
        private IPoolContainer<T> container;
        private bool disposed = false;
    }
}
