using System;
using System.Threading;

namespace RalviVik.Activities.Storage
{
    /// <summary>
    /// Base of the Begin/End results: holds the callback and state, signals completion once, and
    /// End waits for it and rethrows the operation's exception.
    /// </summary>
    public abstract class AsyncResult : IAsyncResult
    {
        private readonly AsyncCallback callback;
        private readonly object state;
        private readonly object sync = new object();
        private ManualResetEvent waitHandle;
        private bool isCompleted;
        private bool completedSynchronously;
        private bool endCalled;
        private Exception exception;

        protected AsyncResult(AsyncCallback callback, object state)
        {
            this.callback = callback;
            this.state = state;
        }

        public object AsyncState { get { return state; } }

        public bool CompletedSynchronously { get { return completedSynchronously; } }

        public bool IsCompleted { get { return isCompleted; } }

        public WaitHandle AsyncWaitHandle
        {
            get
            {
                // The handle is created lazily under the lock. It starts signalled if the
                // operation has already completed, so a late waiter does not block.
                lock (sync)
                {
                    if (waitHandle == null)
                        waitHandle = new ManualResetEvent(isCompleted);
                    return waitHandle;
                }
            }
        }

        protected void Complete(bool completedSynchronously, Exception exception = null)
        {
            lock (sync)
            {
                // Completion happens only once; a second Complete throws.
                if (isCompleted)
                    throw new InvalidOperationException("The operation has already completed.");
                this.completedSynchronously = completedSynchronously;
                this.exception = exception;
                isCompleted = true;
                // The flag is set and the handle signalled under the same lock, so a handle
                // created at the same moment cannot miss the signal.
                if (waitHandle != null)
                    waitHandle.Set();
            }
            // The callback runs outside the lock, so it never runs while holding sync.
            if (callback != null)
                callback(this);
        }

        protected static TAsyncResult End<TAsyncResult>(IAsyncResult result) where TAsyncResult : AsyncResult
        {
            // End accepts only a result of type TAsyncResult and may be called once per result; a
            // second call throws.
            var asyncResult = result as TAsyncResult;
            if (asyncResult == null)
                throw new ArgumentException("The result was not created by this operation.", "result");
            lock (asyncResult.sync)
            {
                if (asyncResult.endCalled)
                    throw new InvalidOperationException("End was already called for this result.");
                asyncResult.endCalled = true;
            }
            if (!asyncResult.isCompleted)
                asyncResult.AsyncWaitHandle.WaitOne();
            // The handle is closed after the wait, so it is not usable once End has returned.
            if (asyncResult.waitHandle != null)
                asyncResult.waitHandle.Close();
            // The operation's exception surfaces on the thread that calls End.
            if (asyncResult.exception != null)
                throw asyncResult.exception;
            return asyncResult;
        }
    }
}
