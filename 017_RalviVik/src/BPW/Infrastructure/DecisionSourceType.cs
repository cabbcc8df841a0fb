/*
 * Two sources, each serialized as a data-contract member under its name.
 */
using System.Runtime.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    [DataContract]
    public enum DecisionSourceType
    {
        [EnumMember]
        FixedValue,
        [EnumMember]
        FormField
    }
}
