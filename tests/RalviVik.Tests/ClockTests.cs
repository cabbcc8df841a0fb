using System;
using System.Threading;
using RalviVik.Diagnostics;
using Xunit;

namespace RalviVik.Tests
{
    public class ClockTests
    {
        [Fact]
        public void DurationInSecondsMeasuresTheBlock()
        {
            // The lower bound sits under the 30 ms sleep to allow for timer granularity. The upper
            // bound only catches a hung run.
            Assert.InRange(Clock.DurationInSeconds(() => Thread.Sleep(30)), 0.025, 10);
        }

        [Fact]
        public void ElapsedTimeAccumulatesOnlyWhileRunning()
        {
            var clock = Clock.Start();
            Thread.Sleep(20);
            var first = clock.Stop().TotalSeconds;
            Thread.Sleep(20);
            // After Stop the reading no longer grows as time passes.
            Assert.Equal(first, clock.TotalSeconds);

            clock.Run();
            Thread.Sleep(20);
            // 0.015 rather than 0.020 leaves slack for sleep granularity.
            Assert.True(clock.Stop().TotalSeconds >= first + 0.015);
        }

        [Fact]
        public void DurationInSecondsRethrowsTheBlocksOwnException()
        {
            Assert.Throws<InvalidOperationException>(() => Clock.DurationInSeconds(() => throw new InvalidOperationException()));
        }
    }
}
