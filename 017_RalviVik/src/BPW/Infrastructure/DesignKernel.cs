/*
 * Process-wide static lists of users, groups and assignment rules, each created once when the
 * class is first used. The properties return those same list instances, so entries any caller adds
 * or removes are seen by every other caller.
 */
using System.Collections.Generic;

namespace RalviVik.BPW.Infrastructure
{
    public static class DesignKernel
    {
        #region private members
        private static List<DWUser> _allUsers = new List<DWUser>();
        private static List<DWGroup> _allGroups = new List<DWGroup>();
        private static List<DWAssignRule> _allAssignRules = new List<DWAssignRule>();
        #endregion
        #region public methods

        public static List<DWUser> AllUsers { get { return _allUsers; } }

        public static List<DWGroup> AllGroups { get { return _allGroups; } }

        public static List<DWAssignRule> AllAssignRules { get { return _allAssignRules; } }

        #endregion
    }
}
