/*
 * A contract for a queue of EventData items. Items are added one at a time or in bulk and taken
 * out with a try-style Dequeue. StartSending begins sending, and results are reported through
 * SendEventsHandler.
 */
using RalviVik.Bpw.DataContracts.Events;
using RalviVik.BPW.Infrastructure.DW_entities.Enums;
using RalviVik.BPW.Infrastructure.EventQueue;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace RalviVik.BPW.Infrastructure.EventQueue
{

    public interface IEventsQueue
    {
        /// <summary>
        /// Thread-safe collections keyed by Guid, each holding a bag of EventHashRecord entries
        /// that can be added to concurrently.
        /// </summary>
        ConcurrentDictionary<System.Guid, ConcurrentBag<EventHashRecord>> WaitingEventsHash { get; }
        void Enqueue(EventData item);
        void EnqueueList(IEnumerable<EventData> items);
        bool Dequeue(out EventData item);
        bool IsEmpty { get; }
        void StartSending();
        event System.EventHandler<BpwEventsDataArgs> SendEventsHandler;
    }

}
