using System;
using System.Threading;
using RalviVik.Generic;
using Xunit;

namespace RalviVik.Tests
{
    public class TimeBoundedRepositoryTests
    {
        [Fact]
        public void AValueIsKeptForItsLifetimeAndThenRefreshedFromTheOldOne()
        {
            var factoryCalls = 0;
            // Arguments are the factory for a new key, the refresh that builds a value from the
            // expired one, and the lifetime.
            using (var repository = new TimeBoundedRepository<string, int>(
                k => { factoryCalls++; return 1; },
                (k, old) => old + 10,
                TimeSpan.FromMilliseconds(200)))
            {
                Assert.Equal(1, repository.GetOrCreate("k"));
                Assert.Equal(1, repository.GetOrCreate("k"));

                // 250 ms is past the 200 ms lifetime with some margin.
                Thread.Sleep(250);

                // After expiry the value comes from the refresh, 1 + 10 = 11. The factory is not
                // called again.
                Assert.Equal(11, repository.GetOrCreate("k"));
                Assert.Equal(11, repository.GetOrCreate("k"));
                Assert.Equal(1, factoryCalls);
            }
        }

        [Fact]
        public void RemovedAndInvalidatedKeysAreCreatedAgain()
        {
            var factoryCalls = 0;
            using (var repository = new TimeBoundedRepository<string, int>(
                k => k.Length * ++factoryCalls,
                (k, old) => -1,
                TimeSpan.FromHours(1)))
            {
                repository.GetOrCreate("ab");
                int value;
                Assert.True(repository.TryRemove("ab", out value));
                Assert.Equal(2, value);
                Assert.False(repository.TryRemove("ab", out value));
                // A failed removal gives the default, 0.
                Assert.Equal(0, value);

                Assert.Equal(4, repository.GetOrCreate("ab"));
                repository.Invalidate("ab");
                // After Invalidate the factory runs again (6), not the refresh, which would give
                // -1.
                Assert.Equal(6, repository.GetOrCreate("ab"));
            }
        }
    }
}
