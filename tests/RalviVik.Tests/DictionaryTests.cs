using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using RalviVik.Generic;
using RalviVik.Generic.Dictionaries;
using Xunit;

namespace RalviVik.Tests
{
    public class DictionaryTests
    {
        [Fact]
        public void TheThreadSafeDecoratorReadsAndWritesTheWrappedDictionary()
        {
            var inner = new Dictionary<string, int>();
            // The decorator wraps inner rather than copying it, so the final check reads the
            // writes from inner.
            var dictionary = inner.ToThreadSafe();

            dictionary.Add("a", 1);
            // The factory throws, so passing shows that it is never called for a stored key.
            Assert.Equal(1, dictionary.GetOrAdd("a", k => throw new InvalidOperationException()));
            Assert.Equal(1, dictionary.GetOrAdd("a", 5));
            Assert.Equal(2, dictionary.GetOrAdd("b", k => 2));
            Assert.Equal(3, dictionary.GetOrAdd("c", 3));
            // AddOrUpdate returns the stored value: "a" goes 1 → 11, and absent "d" takes 7
            // without running the update function.
            Assert.Equal(11, dictionary.AddOrUpdate("a", 0, (k, v) => v + 10));
            Assert.Equal(7, dictionary.AddOrUpdate("d", 7, (k, v) => -1));
            int removed;
            Assert.True(dictionary.TryRemove("b", out removed));
            Assert.Equal(2, removed);
            Assert.False(dictionary.TryRemove("b", out removed));

            Assert.Equal(new Dictionary<string, int> { { "a", 11 }, { "c", 3 }, { "d", 7 } }, inner);
        }

        [Fact]
        public void EnumeratingHoldsTheReadLockUntilTheEnumeratorIsDisposed()
        {
            var dictionary = new Dictionary<string, int> { { "a", 1 } }.ToThreadSafe();

            foreach (var pair in dictionary)
            {
                // The open enumerator holds the read lock. A write from the same thread therefore
                // throws LockRecursionException instead of waiting forever.
                Assert.Throws<LockRecursionException>(() => dictionary["b"] = 2);
            }
            // Once the loop disposes the enumerator, the same write goes through.
            dictionary["b"] = 2;

            Assert.Equal(2, dictionary.Count);
        }

        [Fact]
        public void ConcurrentDictionaryExtensionsCreateValuesOnlyWhenNeeded()
        {
            var plain = new ConcurrentDictionary<string, int>();
            bool added;
            // The out flag tells whether this call stored the value.
            Assert.Equal(1, plain.GetOrAdd("a", k => 1, out added));
            Assert.True(added);
            Assert.Equal(1, plain.GetOrAdd("a", k => 2, out added));
            Assert.False(added);

            var lazy = new ConcurrentDictionary<string, Lazy<int>>();
            var factoryCalls = 0;
            // Values are stored as Lazy<int>. The second call gets the stored 5 without running
            // its factory, so factoryCalls stays 1.
            Assert.Equal(5, lazy.GetOrAddSafe("x", k => ++factoryCalls * 5));
            Assert.Equal(5, lazy.GetOrAddSafe("x", k => ++factoryCalls * 5));
            Assert.Equal(1, factoryCalls);
            // The update function gets the unwrapped old value: 5 + 10 = 15.
            Assert.Equal(15, lazy.AddOrUpdateSafe("x", k => 0, (k, old) => old + 10));
            Assert.Equal(7, lazy.AddOrUpdateSafe("y", k => 7, (k, old) => -1));
        }

        [Fact]
        public void GetOrDefaultGivesTheStoredValueOrTheDefault()
        {
            IDictionary<string, string> dictionary = new Dictionary<string, string> { { "a", "1" } };

            Assert.Equal("1", dictionary.GetOrDefault("a"));
            // An absent key gives default(string), which is null.
            Assert.Null(dictionary.GetOrDefault("b"));
        }
    }
}
