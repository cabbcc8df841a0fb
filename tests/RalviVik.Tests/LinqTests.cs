using System;
using System.Collections.Generic;
using System.Linq;
using RalviVik.Linq;
using Xunit;

namespace RalviVik.Tests
{
    public class LinqTests
    {
        [Fact]
        public void SplitToEqualKeySequencesGroupsOnlyAdjacentItems()
        {
            // Only neighbouring items with equal keys share a group, so the later "A3" starts a
            // new 'A' group.
            var groups = new[] { "A1", "A2", "B1", "A3" }.SplitToEqualKeySequences(s => s[0]).ToList();

            Assert.Equal(new[] { 'A', 'B', 'A' }, groups.Select(g => g.Key));
            Assert.Equal(new[] { "A1,A2", "B1", "A3" }, groups.Select(g => string.Join(",", g)));
            Assert.Empty(new string[0].SplitToEqualKeySequences(s => s[0]));
        }

        [Fact]
        public void SplitCutsIntoListsOfTheLengthWithAShorterLastOne()
        {
            // Five items in lists of 2 give [1,2], [3,4], [5]. Four items give exactly two lists,
            // with no empty one at the end.
            Assert.Equal(
                new[] { new List<int> { 1, 2 }, new List<int> { 3, 4 }, new List<int> { 5 } },
                Enumerable.Range(1, 5).Split(2));
            Assert.Equal(2, Enumerable.Range(1, 4).Split(2).Count());
            Assert.Empty(Enumerable.Empty<int>().Split(2));
        }

        [Fact]
        public void ZipStopsWithTheFirstSequenceAndFailsLazilyOnAShortSecond()
        {
            // The length follows the first sequence, and the extra "b" is ignored.
            Assert.Equal(new[] { "a1" }, EnumerableExtensions.Zip(new[] { 1 }, new[] { "a", "b" }, (i, s) => s + i));

            var pairs = EnumerableExtensions.Zip(new[] { 1, 2 }, new[] { "a" }, (i, s) => s + i).GetEnumerator();
            Assert.True(pairs.MoveNext());
            Assert.Equal("a1", pairs.Current);
            // A too-short second sequence throws only when the missing item is reached, not when
            // Zip is called.
            Assert.Throws<ArgumentOutOfRangeException>(() => pairs.MoveNext());
        }

        [Fact]
        public void ShuffleKeepsEveryItem()
        {
            var items = Enumerable.Range(1, 50).ToList();

            // Sorting back must give the same 50 items, so none are dropped or repeated. The
            // shuffled order itself is not checked.
            Assert.Equal(items, items.Shuffle().OrderBy(i => i));
        }

        [Fact]
        public void ForEachWithIndexCountsFromZero()
        {
            var seen = new List<string>();

            new[] { "a", "b" }.ForEachWithIndex((s, i) => seen.Add(s + i));

            Assert.Equal(new[] { "a0", "b1" }, seen);
        }

        [Fact]
        public void IsEmptyTellsWhetherASequenceHasItems()
        {
            Assert.True(Enumerable.Empty<int>().IsEmpty());
            Assert.False(new[] { 0 }.IsEmpty());
        }
    }
}
