using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using RalviVik.Generic;
using Xunit;
using States = RalviVik.Generic.ProcessingPool<int>.ProcessingStates;

namespace RalviVik.Tests
{
    public class ProcessingPoolTests
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

        private static void WaitIdle(ProcessingPool<int> pool)
        {
            // Waits at most Timeout for the handle that signals an idle pool.
            Assert.True(pool.IdleWaitHandle.WaitOne(Timeout));
            // Reading State takes the pool's lock, so the Idle transition and its handlers are done.
            Assert.Equal(States.Idle, pool.State);
        }

        [Fact]
        public void QueuedItemsAreProcessedInOrderAndThePoolReturnsToIdle()
        {
            var processed = new List<int>();
            var states = new List<States>();
            // processed.Add is the pool's own unit. Entries enqueued with a null unit use it.
            var pool = new ProcessingPool<int>(processed.Add);
            // NewSate is spelled as the event args spell it.
            pool.StateChanged += (s, e) => states.Add(e.NewSate);

            // The second argument is the entry's own unit (null means the pool's). The third is
            // the entry's callback (null means none).
            pool.Enqueue(1, null, null);
            pool.Enqueue(2, null, null);
            pool.Enqueue(3, null, null);
            WaitIdle(pool);

            Assert.Equal(new[] { 1, 2, 3 }, processed);
            // Only the first two transitions and the last one are checked, because the middle ones
            // depend on worker timing.
            Assert.Equal(new[] { States.Pending, States.Processing }, states.Take(2).ToArray());
            Assert.Equal(States.Idle, states.Last());
            Assert.Equal(0, pool.CountPending);
        }

        [Fact]
        public void AFailingUnitIsReportedToItsCallbackAndTheNextEntryStillRuns()
        {
            var errors = new List<Exception>();
            var processed = new List<int>();
            var pool = new ProcessingPool<int>(processed.Add);
            var boom = new InvalidOperationException();

            // The entry's own unit replaces the pool's. Its exception reaches that entry's
            // callback as e.Error instead of being thrown.
            pool.Enqueue(1, d => throw boom, e => errors.Add(e.Error));
            pool.Enqueue(2, null, e => errors.Add(e.Error));
            WaitIdle(pool);

            // The second entry still runs, and its callback gets a null Error.
            Assert.Equal(new Exception[] { boom, null }, errors);
            // Entry 1 never reaches processed.Add because its own unit replaced it.
            Assert.Equal(new[] { 2 }, processed);
        }

        [Fact]
        public void AFailingCallbackReplacesTheErrorReportedByDataProcessed()
        {
            var pool = new ProcessingPool<int>(d => throw new ArgumentException());
            var callbackError = new InvalidOperationException();
            Exception reported = null;
            pool.DataProcessed += (s, e) => reported = e.Error;

            // Both the pool's unit and the callback throw. DataProcessed must report the
            // callback's exception, not the unit's.
            pool.Enqueue(1, null, e => throw callbackError);
            WaitIdle(pool);

            Assert.Same(callbackError, reported);
        }

        [Fact]
        public void EnqueueAndTheWorkerLimitRejectInvalidInput()
        {
            // The constructor accepts a null unit. Enqueue fails only for an entry with no unit of
            // its own.
            var pool = new ProcessingPool<int>(null);

            var noUnit = Assert.Throws<ArgumentNullException>(() => pool.Enqueue(1, null, null));
            Assert.Equal("ProcessingUnit", noUnit.ParamName);
            Assert.Throws<ArgumentNullException>(() => pool.Enqueue(null));
            // A limit of 0 is refused.
            Assert.Throws<ArgumentException>(() => pool.MaxSimultaneousProcessing = 0);
            // The refused calls leave the pool Idle.
            Assert.Equal(States.Idle, pool.State);
        }

        [Fact]
        public void CancelReturnsThePendingEntriesWhichAreNotProcessed()
        {
            var started = new ManualResetEventSlim();
            var release = new ManualResetEventSlim();
            var processed = new ConcurrentQueue<int>();
            var pool = new ProcessingPool<int>(d =>
            {
                processed.Enqueue(d);
                started.Set();
                release.Wait(Timeout);
            });

            pool.Enqueue(1, null, null);
            // Waits until entry 1 is running, so entries 2 and 3 are still pending when Cancel
            // runs.
            Assert.True(started.Wait(Timeout));
            pool.Enqueue(2, null, null);
            pool.Enqueue(3, null, null);
            // Cancel returns the removed pending entries in queue order. The running entry is not
            // among them.
            var removed = pool.Cancel().Select(e => e.Data).ToList();
            // Released only after Cancel; otherwise the worker could pick up entry 2 first.
            release.Set();
            WaitIdle(pool);

            Assert.Equal(new[] { 2, 3 }, removed);
            Assert.Equal(new[] { 1 }, processed);
            Assert.Equal(0, pool.CountPending);
        }

        [Fact]
        public void RaisingTheWorkerLimitStartsAWorkerForThePendingEntries()
        {
            var firstStarted = new ManualResetEventSlim();
            var release = new ManualResetEventSlim();
            var othersDone = new CountdownEvent(2);
            var pool = new ProcessingPool<int>(d =>
            {
                if (d == 1)
                {
                    firstStarted.Set();
                    release.Wait(Timeout);
                }
                else
                {
                    othersDone.Signal();
                }
            });

            try
            {
                pool.Enqueue(1, null, null);
                pool.Enqueue(2, null, null);
                pool.Enqueue(3, null, null);
                Assert.True(firstStarted.Wait(Timeout));
                // Only entry 1 runs at first, so 2 and 3 are waiting.
                Assert.Equal(2, pool.CountPending);

                // Raising the limit starts a second worker for the pending entries without waiting
                // for entry 1.
                pool.MaxSimultaneousProcessing = 2;

                // Entries 2 and 3 are done while entry 1 still holds the first worker.
                Assert.True(othersDone.Wait(Timeout));
                // Still Processing, because entry 1 holds the first worker.
                Assert.Equal(States.Processing, pool.State);
            }
            finally
            {
                // Released in finally so a failed assert doesn't leave the first worker waiting
                // out the full Timeout.
                release.Set();
            }
            WaitIdle(pool);
        }
    }
}
