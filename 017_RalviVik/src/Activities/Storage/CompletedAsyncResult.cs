/*
 * Wraps a result that already exists into an IAsyncResult: each constructor calls Complete(true)
 * at once, so a Begin method can hand it straight back to its caller.
 */
using System;

namespace RalviVik.Activities.Storage
{
    public class CompletedAsyncResult : AsyncResult
    {
        public CompletedAsyncResult(AsyncCallback callback, object state) : base(callback, state)
        {
            this.Complete(true); // true: completed synchronously
        }
        public static void End(IAsyncResult result)
        {
            End<CompletedAsyncResult>(result);
        }
    }

    public class CompletedAsyncResult<T> : AsyncResult
    {
        private T data;
        //Consumer should call this constructor if the operation completed synchronously.
        public CompletedAsyncResult(T data, AsyncCallback callback, object state) : base(callback, state)
        {
            this.data = data;
            this.Complete(true); // true: completed synchronously
        }
        public static T End(IAsyncResult result)
        {
            // The result goes through AsyncResult.End typed as this exact generic class before its
            // data field is read, so T must match the type the constructor stored.
            CompletedAsyncResult<T> completedResult = AsyncResult.End<CompletedAsyncResult<T>>(result);
            return completedResult.data;
        }
    }
}
