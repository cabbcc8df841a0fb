/*
 * Task scheduler that runs queued tasks on dedicated background threads of one fixed priority,
 * exposed as three shared instances. Queued tasks go into a blocking collection, and each worker
 * thread consumes from it endlessly, counting itself as running while it executes a task. Queuing
 * a task grows the thread set until at least two threads are idle or the concurrency ceiling is
 * reached, and threads stay alive once created. Tasks never run inline on the caller.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace RalviVik.Generic.Tasks
{
    /// <summary>
    /// Provides un ordered concurrent task scheduler with a preset thread priority.
    /// Prior are:
    ///		AboveNormal
    ///		BelowNormal
    ///		Lowest
    /// Note: Additional threads will consume memory. Setting it low will slow down the task scheduling.
    /// </summary>
    public class PriorityTaskScheduler : TaskScheduler
    {
        /// <summary>
        /// A special task scheduler with above normal priority.
        /// </summary>
        public static readonly PriorityTaskScheduler AboveNormal = new PriorityTaskScheduler(ThreadPriority.AboveNormal);
        /// <summary>
        /// A special task scheduler with below normal priority.
        /// </summary>
        public static readonly PriorityTaskScheduler BelowNormal = new PriorityTaskScheduler(ThreadPriority.BelowNormal);
        /// <summary>
        /// A special task scheduler with lowest priority.
        /// </summary>
        public static readonly PriorityTaskScheduler Lowest = new PriorityTaskScheduler(ThreadPriority.Lowest);

        private BlockingCollection<Task> tasks = new BlockingCollection<Task>();
        private List<Thread> threads = new List<Thread>();
        private ThreadPriority priority;
        private readonly int maximumConcurrencyLevel;
        /// <summary>
        /// runningThreadsCount counts workers executing a task, and currentThreadsCount counts
        /// workers created; their difference is the idle count that QueueTask keeps above one.
        /// </summary>
        private long runningThreadsCount = 0;
        private long currentThreadsCount = 0;

        private PriorityTaskScheduler(ThreadPriority priority)
        {
            this.priority = priority;
            // AboveNormal gets one thread per processor, Highest one fewer (at least one), and
            // every other priority twenty per processor; with 8 processors that is 8 for
            // AboveNormal and 160 for BelowNormal and Lowest.
            switch (priority)
            {
                case ThreadPriority.AboveNormal:
                    this.maximumConcurrencyLevel = Math.Max(1, Environment.ProcessorCount);
                    break;
                case ThreadPriority.Highest:
                    this.maximumConcurrencyLevel = Math.Max(1, Environment.ProcessorCount - 1);
                    break;
                default:
                    this.maximumConcurrencyLevel = 20 * Environment.ProcessorCount;
                    break;
            }
        }

        public override int MaximumConcurrencyLevel
        {
            get
            {
                return this.maximumConcurrencyLevel;
            }
        }

        protected override IEnumerable<Task> GetScheduledTasks()
        {
            return this.tasks;
        }

        protected override void QueueTask(Task task)
        {
            this.tasks.Add(task);
            // An unlocked pre-check, so most calls skip the lock when enough idle threads exist or
            // the ceiling is reached.
            if ((Interlocked.Read(ref currentThreadsCount) < maximumConcurrencyLevel) &&
                (Interlocked.Read(ref currentThreadsCount) - Interlocked.Read(ref runningThreadsCount) <= 1))
            {
                lock (this)
                {
                    // Wait a little bit for the changes to take effect
                    Thread.Sleep(1);
                    // Rechecked under the lock: threads are added until two are idle. Example: 3
                    // created and 2 running gives 1 idle, so one thread is added (4 created, 2
                    // idle) and the loop stops.
                    while ((Interlocked.Read(ref currentThreadsCount) - Interlocked.Read(ref runningThreadsCount) <= 1) &&
                    (Interlocked.Read(ref currentThreadsCount) < maximumConcurrencyLevel))
                    {
                        var threadNumber = Interlocked.Increment(ref currentThreadsCount);
                        var thread = CreateWorkerThread((int)threadNumber);
                        this.threads.Add(thread);
                    }
                }
            }
        }

        private Thread CreateWorkerThread(int i)
        {
            var thread = new Thread(
                () =>
                {
                    // GetConsumingEnumerable blocks while the collection is empty, and each task
                    // is taken by exactly one thread.
                    foreach (var task in this.tasks.GetConsumingEnumerable())
                    {
                        Interlocked.Increment(ref runningThreadsCount);
                        this.TryExecuteTask(task);
                        Interlocked.Decrement(ref runningThreadsCount);
                    }
                })
            {
                // Background threads, so these workers do not keep the process alive; names carry
                // the 1-based creation number.
                Name = $"PriorityTaskScheduler {i}",
                Priority = this.priority,
                IsBackground = true
            };
            thread.Start();
            return thread;
        }

        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            // Returning false keeps every task on this scheduler's own priority threads instead of
            // the calling thread.
            return false;
        }
    }
}
