/*
 * Serializable file cabinet record: a Guid ID, a name and the integer ID of its organization.
 */
using System;

namespace RalviVik.BPW.Infrastructure
{
    [Serializable()]
    public class DWFileCabinet
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public int OrganizationID { get; set; }
    }
}
