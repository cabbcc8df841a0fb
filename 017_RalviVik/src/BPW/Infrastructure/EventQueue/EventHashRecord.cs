/*
 * Record of one event waiting under an action, with flags for sending only to controllers and for
 * filtering out done tasks.
 */
using System;
using RalviVik.Bpw.DataContracts.Events;

namespace RalviVik.BPW.Infrastructure.EventQueue
{
    public class EventHashRecord
    {
        public Guid ActionId { get { return actionId; } set { actionId = value; } }
        public DateTime CreateTime { get { return createTime; } set { createTime = value; } }
        public EventData EventData { get { return eventData; } set { eventData = value; } }
        public bool SendToControllersOnly { get { return sendToControllersOnly; } set { sendToControllersOnly = value; } }
        public bool FilterOutDoneTasks { get { return filterOutDoneTasks; } set { filterOutDoneTasks = value; } }


        private EventData eventData;
        /// <summary>
        /// Stamped in UTC at construction; MemoryEventsQueue's cleaning timer compares this age
        /// against one minute when deciding whether to drop a waiting entry.
        /// </summary>
        private DateTime createTime = DateTime.UtcNow;
        private Guid actionId;
        private bool sendToControllersOnly;
        private bool filterOutDoneTasks;
    }
}
