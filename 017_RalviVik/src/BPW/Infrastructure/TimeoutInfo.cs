/*
 * Data contract carrying one timeout moment as a DateTime.
 */
using System;
using System.Runtime.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    [DataContract]
    public class TimeoutInfo
    {
        [DataMember]
        public DateTime TimeoutTime { get; set; }
    }
}
