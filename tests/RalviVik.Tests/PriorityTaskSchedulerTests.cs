using System;
using System.Threading;
using System.Threading.Tasks;
using RalviVik.Generic.Tasks;
using Xunit;

namespace RalviVik.Tests
{
    public class PriorityTaskSchedulerTests
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

        /// <summary>
        /// Fails the test if the task isn't done within Timeout, instead of hanging the run. The
        /// second await surfaces the result or the exception.
        /// </summary>
        private static async Task<T> Bounded<T>(Task<T> task)
        {
            Assert.Same(task, await Task.WhenAny(task, Task.Delay(Timeout)));
            return await task;
        }

        [Fact]
        public async Task TasksRunOnThreadsOfTheSchedulersPriority()
        {
            var task = Task.Factory.StartNew(
                () => Thread.CurrentThread.Priority,
                CancellationToken.None,
                TaskCreationOptions.None,
                PriorityTaskScheduler.BelowNormal);

            // The task sees its own thread's priority, which must match the scheduler's.
            Assert.Equal(ThreadPriority.BelowNormal, await Bounded(task));
        }

        [Fact]
        public async Task ATaskRunSynchronouslyStillRunsOnASchedulerThread()
        {
            Thread runner = null;
            var task = new Task(() => runner = Thread.CurrentThread);

            // Run from a pool thread so that the wait stays bounded.
            var caller = await Bounded(Task.Run(() =>
            {
                task.RunSynchronously(PriorityTaskScheduler.Lowest);
                return Thread.CurrentThread;
            }));

            // RunSynchronously on this scheduler does not run the task inline on the calling
            // thread. It runs on a Lowest-priority scheduler thread.
            Assert.NotSame(caller, runner);
            Assert.Equal(ThreadPriority.Lowest, runner.Priority);
        }
    }
}
