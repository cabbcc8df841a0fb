using System;
using System.Collections.Generic;
using RalviVik.Generic;
using Xunit;

namespace RalviVik.Tests
{
    public class PoolTests
    {
        [Fact]
        public void PoolHandsOutTheLastRecycledObjectFirstThenCreates()
        {
            var created = 0;
            // The factory runs only when the pool is empty. created counts its calls, giving
            // "new1".
            var pool = new Pool<string>(() => "new" + ++created);
            pool.Recycle("a");
            pool.Recycle("b");

            // Pool hands out the last recycled object first.
            Assert.Equal("b", pool.GetOrCreateObject());
            Assert.Equal("a", pool.GetOrCreateObject());
            Assert.Equal("new1", pool.GetOrCreateObject());
        }

        [Fact]
        public void QueuedPoolHandsOutTheFirstRecycledObjectFirstThenCreates()
        {
            var created = 0;
            var pool = new QueuedPool<string>(() => "new" + ++created);
            pool.Recycle("a");
            pool.Recycle("b");

            // QueuedPool hands out the first recycled object first.
            Assert.Equal("a", pool.GetOrCreateObject());
            Assert.Equal("b", pool.GetOrCreateObject());
            Assert.Equal("new1", pool.GetOrCreateObject());
        }

        [Fact]
        public void RejectedObjectsGoToBeforeThrowAwayAndAreNotPutBack()
        {
            var thrownAway = new List<string>();
            var pool = new QueuedPool<string>(() => "new");
            pool.BeforeThrowAway += thrownAway.Add;
            // An object the condition rejects goes to BeforeThrowAway and is never handed out.
            pool.Condition = s => s != "bad";
            pool.Recycle("bad");
            pool.Recycle("good");

            Assert.Equal("good", pool.GetOrCreateObject());
            Assert.True(pool.IsEmpty);

            // The condition handed to the call replaces the pool's own.
            pool.Recycle("good2");
            // The call's condition rejects "good2", which goes to BeforeThrowAway, so the factory
            // supplies "new".
            Assert.Equal("new", pool.GetOrCreateObject(s => false));
            Assert.Equal(new[] { "bad", "good2" }, thrownAway);
        }

        [Fact]
        public void ConditionMustNotBeSetToNull()
        {
            var pool = new Pool<string>(() => "new");

            // A null condition is refused with ArgumentException, and the previous condition stays
            // in place.
            Assert.Throws<ArgumentException>(() => pool.Condition = null);
            Assert.NotNull(pool.Condition);
        }

        [Fact]
        public void DisposeHandsTheIdleObjectsToBeforeThrowAwayOnceAndRefusesFurtherUse()
        {
            var thrownAway = new List<string>();
            var pool = new Pool<string>(() => "new");
            pool.BeforeThrowAway += thrownAway.Add;
            pool.Recycle("a");
            pool.Recycle("b");

            pool.Dispose();
            // The second Dispose adds nothing: "b" and "a" appear once each, in last-in, first-out
            // order.
            pool.Dispose();

            Assert.Equal(new[] { "b", "a" }, thrownAway);
            // After Dispose, any hand-out throws ObjectDisposedException.
            Assert.Throws<ObjectDisposedException>(() => pool.GetOrCreateObject());
        }

        [Fact]
        public void CreateObjectAndCleanPoolEmptiesThePoolAndCreates()
        {
            var pool = new Pool<string>(() => "new");
            pool.Recycle("a");

            // The recycled "a" is dropped, not returned. The factory runs even though the pool
            // held an object.
            Assert.Equal("new", pool.CreateObjectAndCleanPool());
            Assert.True(pool.IsEmpty);
        }
    }
}
