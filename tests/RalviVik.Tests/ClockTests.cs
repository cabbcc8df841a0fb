using System;
using RalviVik.Diagnostics;
using Xunit;

namespace RalviVik.Tests
{
    public class ClockTests
    {
        [Fact]
        public void DurationInSecondsRethrowsTheBlocksOwnException()
        {
            Assert.Throws<InvalidOperationException>(() => Clock.DurationInSeconds(() => throw new InvalidOperationException()));
        }
    }
}
