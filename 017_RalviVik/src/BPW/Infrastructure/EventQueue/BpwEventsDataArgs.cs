namespace RalviVik.BPW.Infrastructure.EventQueue
{
    using System;
    using System.Collections.Generic;
    using Bpw.DataContracts.Events;

    /// <summary>
    /// Defines the <see cref="BpwEventsDataArgs" />
    /// </summary>
    public class BpwEventsDataArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the Events
        /// </summary>
        public List<EventData> Events { get; set; }
    }
}
