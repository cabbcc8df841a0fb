/*
 * In-memory IEventsQueue built on ConcurrentQueue: events are enqueued singly or in batches, and
 * StartSending drains the queue, raising the send event once per event. Alongside the queue it
 * keeps a dictionary of waiting event records keyed by Guid, which a one-minute timer prunes once
 * the queue has grown large. Handlers attach through SendEventsHandler; when there are none,
 * SendEvents only logs, and the drained events are not put back.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Timers;
using RalviVik.Bpw.DataContracts.Events;
using RalviVik.Common.Logging;

namespace RalviVik.BPW.Infrastructure.EventQueue
{
    public class MemoryEventsQueue : ConcurrentQueue<EventData>, IEventsQueue
    {
        /// <summary>
        /// Cleaning runs only when the queue holds at least this many events; with 999 queued, a
        /// tick returns at once.
        /// </summary>
        private const int QueueCleaningTreshold = 1000;
        private readonly ConcurrentDictionary<Guid, ConcurrentBag<EventHashRecord>> waitingEventsHash;
        /// <summary>
        /// Serves both as the timer period and as the age after which a waiting entry is removed.
        /// </summary>
        private readonly TimeSpan cleaningTimerInterval = TimeSpan.FromMinutes(1);
        private readonly System.Timers.Timer queueCleaningTimer;

        public MemoryEventsQueue()
        {
            waitingEventsHash = new ConcurrentDictionary<Guid, ConcurrentBag<EventHashRecord>>();
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so cleaning runs
            // concurrently with queue and dictionary use.
            queueCleaningTimer = new System.Timers.Timer(cleaningTimerInterval.TotalMilliseconds);
            queueCleaningTimer.Elapsed += QueueCleaningTimerElapsed;
            queueCleaningTimer.Enabled = true;
            queueCleaningTimer.Start();
        }

        bool IEventsQueue.IsEmpty { get { return Count == 0; } }

        ConcurrentDictionary<Guid, ConcurrentBag<EventHashRecord>> IEventsQueue.WaitingEventsHash { get { return waitingEventsHash; } }

        void IEventsQueue.Enqueue(EventData item)
        {
            Enqueue(item);
        }

        void IEventsQueue.EnqueueList(IEnumerable<EventData> items)
        {
            foreach (var item in items)
            {
                Enqueue(item);
            }
        }

        /// <summary>
        /// Returns false when the queue is empty at the moment of the call, with item set to its
        /// default.
        /// </summary>
        bool IEventsQueue.Dequeue(out EventData item)
        {
            var r = TryDequeue(out item);
            return r;
        }

        private void QueueCleaningTimerElapsed(object sender, ElapsedEventArgs e)
        {
            if (Count < QueueCleaningTreshold)
            {
                return;
            }

            // The keys are copied first so that entries can be removed while iterating.
            var hashKeys = waitingEventsHash.Keys.ToArray();

            for (var i = hashKeys.Length - 1; i >= 0; i--)
            {
                var key = hashKeys[i];
                // A key may have been removed by another thread since the snapshot was taken, so
                // it is checked again.
                if (waitingEventsHash.ContainsKey(key))
                {
                    var record = waitingEventsHash[key];
                    if (record.Count <= 0) continue;
                    // The age is taken from the first record returned by the bag's ToArray; if it
                    // is older than one minute, the whole key is removed together with all its
                    // records.
                    var d = DateTime.UtcNow.Subtract(record.ToArray()[0].CreateTime);
                    if (d > cleaningTimerInterval)
                    {
                        ConcurrentBag<EventHashRecord> o;
                        waitingEventsHash.TryRemove(key, out o);
                    }
                }
            }
        }

        void IEventsQueue.StartSending()
        {
            // IsEmpty here is the inherited ConcurrentQueue property.
            if (IsEmpty)
                return;

            var mutex = new Mutex();
            mutex.WaitOne();

            var b = new BpwEventsDataArgs();

            b.Events = new List<EventData>();
            
            // The loop drains until the queue is empty, including events that other threads
            // enqueue during the loop; a failed dequeue simply goes round the loop again.
            while (!IsEmpty)
            {
                EventData ev;
                var r = ((IEventsQueue)this).Dequeue(out ev);
                if (r)
                {
                    // Each event goes out in its own BpwEventsDataArgs holding a one-element list.
                    SendEvents(new BpwEventsDataArgs() { Events = new List<EventData> { ev } });
                }
            }
            mutex.ReleaseMutex();
        }

        private event EventHandler<BpwEventsDataArgs> SendEventsEvent;

        event EventHandler<BpwEventsDataArgs> IEventsQueue.SendEventsHandler
        {
            add
            {
                if (SendEventsEvent == null)
                {
                    // Storing value gives a delegate instance to lock on in later calls.
                    SendEventsEvent = value;
                }
                else
                {
                    lock (SendEventsEvent)
                    {
                        SendEventsEvent += value;
                    }
                }
            }
            remove
            {
                if (SendEventsEvent != null)
                {
                    lock (SendEventsEvent)
                    {
                        SendEventsEvent -= value;
                    }
                }
            }
        }

        /// <summary>
        /// Raises the event synchronously on the caller's thread, and the handlers run in
        /// subscription order.
        /// </summary>
        public void SendEvents(BpwEventsDataArgs data)
        {
            if (SendEventsEvent != null)
            {
                SendEventsEvent(this, data);
            }
            else
            {
                DWLog.Debug("SendEventsEvent IS NULL !");
            }
        }
    }
}
