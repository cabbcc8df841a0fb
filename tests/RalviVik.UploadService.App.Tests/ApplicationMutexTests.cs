using System;
using System.Threading;
using RalviVik.Threading;
using Xunit;

namespace RalviVik.UploadService.App.Tests
{
    public class ApplicationMutexTests
    {
        private static bool OnOwnThread(Func<bool> call)
        {
            bool result = false;
            var thread = new Thread(() => result = call());
            thread.Start();
            thread.Join();
            return result;
        }

        [Fact]
        public void SecondHolderIsRefusedUntilTheHolderReleases()
        {
            Assert.True(ApplicationMutex.Acquire());
            Assert.False(OnOwnThread(ApplicationMutex.Acquire));

            // The first Acquire creates the mutex already owned and then waits on it once more,
            // so its holder holds it twice.
            ApplicationMutex.Release();
            ApplicationMutex.Release();

            Assert.True(OnOwnThread(() =>
            {
                bool acquired = ApplicationMutex.Acquire();
                ApplicationMutex.Release();
                return acquired;
            }));
        }
    }
}
