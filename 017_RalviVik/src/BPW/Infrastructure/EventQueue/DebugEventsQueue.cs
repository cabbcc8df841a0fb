/*
 * Events queue that accepts and drops everything: enqueues are discarded, Dequeue always fails,
 * IsEmpty always reports true and StartSending does nothing. The interface members are explicit,
 * so code holding an IEventsQueue sees these no-ops, while the inherited ConcurrentQueue methods
 * stay reachable through the class type.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using RalviVik.Bpw.DataContracts.Events;

namespace RalviVik.BPW.Infrastructure.EventQueue
{
    public class DebugEventsQueue : ConcurrentQueue<EventData>, IEventsQueue
    {
        void IEventsQueue.Enqueue(EventData item)
        {
        }

        void IEventsQueue.EnqueueList(IEnumerable<EventData> items)
        {
        }

        bool IEventsQueue.Dequeue(out EventData item)
        {
            // item receives a fresh EventData even though false is returned.
            item = new EventData();
            return false;
        }

        bool IEventsQueue.IsEmpty { get { return true;  } }

        /// <summary>
        /// A new empty dictionary is built on every read, so entries added to it are not kept.
        /// </summary>
        public ConcurrentDictionary<Guid, ConcurrentBag<EventHashRecord>> WaitingEventsHash { get { return new ConcurrentDictionary<Guid, ConcurrentBag<EventHashRecord>>();  } }

        void IEventsQueue.StartSending()
        {
        }


        /// <summary>
        /// Subscribers are stored here, but nothing in this class raises the event.
        /// </summary>
        private event EventHandler<BpwEventsDataArgs> SendEventsEvent;

        event EventHandler<BpwEventsDataArgs> IEventsQueue.SendEventsHandler
        {
            add
            {
                if (SendEventsEvent == null)
                {
                    SendEventsEvent = value.Invoke;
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
    }
}
