/*
 * Contract for looking up users, roles, groups, organizations, substitution rules and lists, file
 * cabinets and connection data, by id or by name. It also covers deleting a rule, creating a login
 * token and closing the proxy. Every lookup by name takes an organization id as its scope.
 */
using System;
using System.Collections.Generic;

using RalviVik.Bpw.DataContracts.TaskList;

using RalviVik.FileCabinet.Settings;

using RalviVik.WAFServices.DataContracts.BpwDesignService;

namespace RalviVik.BPW.Infrastructure
{
    public interface ISettingsProxy
    {
        DWUser GetUserById(Guid id);
        /// <summary>
        /// The optional loginToken defaults to an empty string. C# compiles that default into each
        /// calling assembly, so changing it requires callers to be rebuilt.
        /// </summary>
        DWOrganization GetOrganizationById(Guid id, String loginToken = "");
        OrganizationCalendar GetOrganizationCalendar(Guid orgId);
        List<DWUser> GetOutOfOfficeUsers(DateTime changedAfter);
        List<DWUser> GetUsersByRole(Guid roleId);
        List<DWGroup> GetGroupsByOrganization(Guid orgGuid);
        List<DWUser> GetUsersByGroup(Guid groupId);
        DWUser GetUserFromSubstitutionRule(Guid ruleId);
        DWFileCabinet GetFileCabinetById(Guid id);
        FileCabinetSettings GetFileCabinetSettings(Guid fileCabinetId);
        FieldEntryMask GetFieldEntryMask(Guid maskId);
        DWConnectionData GetConnectionData(Guid connectionId);
        DWSubstitutionRule GetSubstitutionRuleById(Guid ruleId);
        DWRole GetRoleById(Guid roleId);
        DWUser GetUserByName(string name, Guid organizationId);
        DWUser GetUserByShortName(string name, Guid organizationId);
        DWRole GetRoleByName(string name, Guid organizationId);
        DWSubstitutionRule GetSubstitutionRuleByName(string name, Guid organizationId);
        List<DWSubstitutionList> GetSubstitutionListsInOrganization(Guid orgGuid);
        ExternalEntity GetExternalEntitiesByOrganization(Guid organizationId, ExternalEntityType entityType);
        WebConnectionData GetWebConnectionData();
        List<DWRole> GetRolesByOrganization(Guid organizationId);
        List<DWSubstitutionRule> GetSubstitutionRulesBySubstitutionList(Guid substListId);
        Guid GetFirstContentServerID(Guid organizationId);
        void DeleteRule(Guid wfId);
        void Close();
        /// <summary>
        /// Takes an organization, user name, password and lifetime, and returns the token as a
        /// string.
        /// </summary>
        string CreateLoginToken(String organization, String userName, String password, TimeSpan lifetime);
    }
}
