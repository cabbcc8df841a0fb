/*
 * Serializable assignment rule: a Guid identifier plus a text description.
 */
using System;

namespace RalviVik.BPW.Infrastructure
{
    [Serializable()]
    public class DWAssignRule
    {
        public Guid ID { get; set; }
        public string Description { get; set; }
    }
}
