using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Timers;
using RalviVik.BPW.Infrastructure.EventQueue;
using RalviVik.BPW.Infrastructure.Threading;
using RalviVik.Bpw.DataContracts.Events;
using Xunit;

namespace RalviVik.WorkflowManager.Infrastructure.Tests
{
	public class EventQueueTests
	{
		/// <summary>Runs the one-minute cleaning timer's handler at once.</summary>
		private static void RunCleaningTimer(object owner, string handler)
		{
			// The handlers are private and are called by name with a null sender and null
			// arguments, so renaming one breaks these tests only at run time.
			owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, null });
		}

		[Fact]
		public void MemoryQueueSendsEachEventToTheListenersAndEmpties()
		{
			IEventsQueue queue = new MemoryEventsQueue();
			var sent = new List<BpwEventsDataArgs>();
			queue.SendEventsHandler += (sender, e) => sent.Add(e);
			var first = new EventData { EventType = EventTypes.TaskCreated, InstanceId = Guid.NewGuid() };
			var second = new EventData { EventType = EventTypes.TaskConfirmed, InstanceId = Guid.NewGuid() };

			queue.Enqueue(first);
			queue.EnqueueList(new[] { second });
			// Each queued event goes out in its own call, in enqueue order, and sending empties
			// the queue.
			queue.StartSending();

			Assert.Equal(new[] { first, second }, sent.Select(e => e.Events.Single()).ToArray());
			Assert.True(queue.IsEmpty);
		}

		[Fact]
		public void MemoryQueueStopsSendingToARemovedListener()
		{
			IEventsQueue queue = new MemoryEventsQueue();
			var sent = 0;
			EventHandler<BpwEventsDataArgs> listener = (sender, e) => sent++;
			queue.SendEventsHandler += listener;
			queue.SendEventsHandler -= listener;

			queue.Enqueue(new EventData());
			queue.StartSending();

			Assert.Equal(0, sent);
		}

		[Fact]
		public void DebugQueueTakesNothing()
		{
			IEventsQueue queue = new DebugEventsQueue();
			queue.Enqueue(new EventData());
			EventData item;
			// The debug queue keeps nothing that is enqueued.
			Assert.False(queue.Dequeue(out item));
			Assert.True(queue.IsEmpty);
		}

		[Fact]
		public void MemoryQueueDropsOldWaitingRecordsOnlyWhenItIsFull()
		{
			IEventsQueue queue = new MemoryEventsQueue();
			var old = Guid.NewGuid();
			var fresh = Guid.NewGuid();
			// This record was created 90 seconds ago. The next one is created now.
			queue.WaitingEventsHash[old] = new ConcurrentBag<EventHashRecord> { new EventHashRecord { CreateTime = DateTime.UtcNow.AddSeconds(-90) } };
			queue.WaitingEventsHash[fresh] = new ConcurrentBag<EventHashRecord> { new EventHashRecord() };

			// With so few entries, cleaning keeps even the old record.
			RunCleaningTimer(queue, "QueueCleaningTimerElapsed");
			Assert.True(queue.WaitingEventsHash.ContainsKey(old));

			// 1000 queued events make the queue full, and only then are old records dropped while
			// fresh ones stay.
			queue.EnqueueList(Enumerable.Range(0, 1000).Select(i => new EventData()));
			RunCleaningTimer(queue, "QueueCleaningTimerElapsed");
			Assert.False(queue.WaitingEventsHash.ContainsKey(old));
			Assert.True(queue.WaitingEventsHash.ContainsKey(fresh));
		}

		[Fact]
		public void StampTransactionsOlderThanAMinuteAreDroppedOnlyWhenThereAreMany()
		{
			var transactions = new StampTransactionDictionary();
			var stale = Guid.NewGuid();
			var staleData = new StampTransactionData();
			// The time stamp has no setter, so it is moved two minutes back through its private
			// field.
			typeof(StampTransactionData).GetField("timeStamp", BindingFlags.Instance | BindingFlags.NonPublic)
				.SetValue(staleData, DateTime.Now.AddMinutes(-2));
			transactions[stale] = staleData;

			// A single entry is not cleaned, however old it is.
			RunCleaningTimer(transactions, "SelfCleaningTimerElapsed");
			Assert.True(transactions.ContainsKey(stale));

			// With 999 more there are 1000 entries. Cleaning then drops only the stale one, which
			// leaves 999.
			for (int i = 0; i < 999; i++)
				transactions[Guid.NewGuid()] = new StampTransactionData();
			RunCleaningTimer(transactions, "SelfCleaningTimerElapsed");
			Assert.False(transactions.ContainsKey(stale));
			Assert.Equal(999, transactions.Count);
		}
	}
}
