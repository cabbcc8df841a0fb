using System.Collections.Generic;
using System.Linq;
using ImUpdate.Core;
using Xunit;

namespace ImUpdate.Tests
{
    public class UpdateRecordTests
    {
        [Fact]
        public void SortingPutsTheNewestVersionFirstComparingByNumberNotText()
        {
            var updates = new List<UpdateRecord>
            {
                new UpdateRecord("1.9", "a.zip"),
                new UpdateRecord("2.0", "b.zip"),
                new UpdateRecord("1.10", "c.zip"),
            };

            // Versions sort newest first and by number: 1.10 is above 1.9, so the order is 2.0,
            // 1.10, 1.9. Sorting by text would put 1.9 first.
            updates.Sort();

            Assert.Equal(new[] { "b.zip", "c.zip", "a.zip" }, updates.Select(u => u.File));
        }
    }
}
