using System;
using System.Collections.Generic;

namespace RalviVik.BPW.Infrastructure
{
    /// <summary>
    /// Reassign action, naming the new users, roles and substitution lists that take over a task.
    /// </summary>
    [Serializable]
    public class DWReAssign
    {
        /// <summary>
        /// Any of these lists may be null.
        /// </summary>
        public List<DWUser> NewUsers { get; set; }
        public List<DWRole> NewRoles { get; set; }
        // BPSTASK-4242: BPW - Addition for ReAssigning the task to SubstitutionList - Add ability to add Substitution List in ReAssign and InquiryForInformation task
        public List<DWSubstitutionRule> NewSubstitutionRules { get; set; }
        public string ControllerName { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public bool SendEMail { get; set; }
        public Guid TaskId { get; set; }

    }
}
