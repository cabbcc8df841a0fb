/*
 * Data contract for an amount of time together with its TimeTypeEnum kind.
 */
using System.Runtime.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    [DataContract]
    public class TimeSettings
    {
        private TimeTypeEnum timeType;

        [DataMember]
        public int Time { get; set; }

        [DataMember]
        public TimeTypeEnum TimeType
        {
            get
            {
                return this.timeType;
            }
            set
            {
                this.timeType = value;
            }
        }
        [IgnoreDataMember]
        public bool HasValue
        {
            get
            {
                // Zero means unset, so a freshly created instance has no value; negative amounts
                // count as set. IgnoreDataMember keeps this out of the contract.
                return this.Time != 0;
            }
        }
    }
}
