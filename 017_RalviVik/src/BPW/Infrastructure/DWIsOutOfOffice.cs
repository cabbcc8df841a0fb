/*
 * Out-of-office data for a task: the start time is required and the end time may be null.
 */
using System;

namespace RalviVik.BPW.Infrastructure
{
    [Serializable]
    public class DWIsOutOfOffice
    {
        public DateTime StartDateTime { get; set; }
        public DateTime? EndDateTime { get; set; }
        public Guid TaskId { get; set; }
    }
}
