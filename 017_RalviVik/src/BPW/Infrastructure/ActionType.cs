/*
 * Data-contract enum of action kinds with fixed numbers 0 to 5. The explicit numbers keep each
 * value stable if members are reordered. EnumMember makes each value serialize by its name, and
 * each Description carries a string that DescriptionAttribute readers can fetch.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    /// <summary>
    /// Defines the kind of action.
    /// </summary>
    [DataContract]
    public enum ActionType
    {
        /// <summary>
        /// Defines the stop workflow action.
        /// </summary>
        [EnumMember, Description("DWBPW_SYS_TakenDecision_StopWorkflow")]
        StopWorkflowTask = 0,

        [EnumMember, Description("DWBPW_SYS_TakenDecision_Inquiry")]
        Inquiry = 1,

        [EnumMember, Description("DWBPW_SYS_TakenDecision_ReAssign")]
        ReAssign = 2,

        [EnumMember, Description("DWBPW_SYS_TakenDecision_Refresh")]
        Refresh = 3,

        [EnumMember, Description("DWBPW_SYS_TakenDecision_Timeout")]
        Timeout = 4,

        [EnumMember, Description("DWBPW_SYS_WaitFor_Decision")]
        Decision = 5
    }
}
