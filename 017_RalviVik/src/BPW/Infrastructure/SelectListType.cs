/*
 * Kinds of select list, serialized by member name through DataContract, so renaming a member
 * changes the value exchanged.
 */
using System.Runtime.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    [DataContract]
    public enum SelectListType
    {
        [EnumMember]
        SelectList,
        [EnumMember]
        SubstitutionList,
        [EnumMember]
        Group,
        // Names the designer (016) uses.
        [EnumMember]
        Roles,
        [EnumMember]
        SubstitutionRules,
        [EnumMember]
        Users
    }
}
