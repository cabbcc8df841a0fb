using System;
using System.Linq;
using System.Text;
using RalviVik.Generic;
using Xunit;

namespace RalviVik.Tests
{
    public class StringExtensionsTests
    {
        [Fact]
        public void LimitCutsLongStringsToTheMaximumLength()
        {
            Assert.Equal("abc", "abcdef".Limit(3));
            // Strings within the limit come back unchanged and null passes through. A negative
            // limit throws.
            Assert.Equal("ab", "ab".Limit(3));
            Assert.Null(((string)null).Limit(3));
            Assert.Throws<ArgumentOutOfRangeException>(() => "ab".Limit(-1));
        }

        [Fact]
        public void SplitToChunksGivesFullChunksAndAShorterLastOne()
        {
            Assert.Equal(new[] { "ab", "cd", "e" }, "abcde".SplitToChunks(2));
            // An empty string gives no chunks, not one empty chunk.
            Assert.Empty("".SplitToChunks(2));
        }

        [Fact]
        public void AppendSequencePutsTheDelimiterOnlyBetweenItems()
        {
            Assert.Equal("x:1, 2, 3", new StringBuilder("x:").AppendSequence(new[] { 1, 2, 3 }, (i, sb) => sb.Append(i), ", ").ToString());
            // An empty sequence appends nothing, not even the delimiter.
            Assert.Equal("x:", new StringBuilder("x:").AppendSequence(Enumerable.Empty<int>(), (i, sb) => sb.Append(i), ", ").ToString());
        }
    }
}
