/*
 * Declares enums for workflow definitions. Each type is marked DataContract and every member
 * EnumMember, so DataContractSerializer exchanges values by member name. Renaming a member
 * therefore changes what goes over the wire.
 */
using System.Runtime.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    [DataContract]
    public enum _TypeBPWorkflowEnum
    {
        [EnumMember]
        StartedByEvent,
        [EnumMember]
        AdHock
    }

    /// <summary>
    /// The six members pair each TimeKindEnum value with each TimePeriodEnum unit, for example
    /// WorkingHours as Working plus Hours.
    /// </summary>
    [DataContract]
    public enum TimeTypeEnum
    {
        [EnumMember]
        WorkingDays,
        [EnumMember]
        WorkingHours,
        [EnumMember]
        WorkingMinutes,
        [EnumMember]
        ElapsedDays,
        [EnumMember]
        ElapsedHours,
        [EnumMember]
        ElapsedMinutes
    }

    [DataContract]
    public enum TimeKindEnum
    {
        [EnumMember]
        Working,
        [EnumMember]
        Elapsed
    }

    [DataContract]
    public enum SelectListTypeEnum
    {
        [EnumMember]
        Users,
        [EnumMember]
        Roles,
        [EnumMember]
        Groups,
        [EnumMember]
        SubstitutionLists
    }

    [DataContract]
    public enum TimePeriodEnum
    {
        [EnumMember]
        Days,
        [EnumMember]
        Hours,
        [EnumMember]
        Minutes
    }
}
