/*
 * Enumerates settings cache item kinds. They cover single entities such as users, roles, groups
 * and file cabinets, lookups by name or short name, and collections scoped to an organization,
 * role, group or substitution list.
 */
using RalviVik.Bpw.DataContracts;
using RalviVik.Settings;

namespace RalviVik.BPW.Infrastructure
{
    public enum SettingsCacheItemTypeEnum
    {
        /// <summary>
        /// Values are implicit and start at zero in declaration order, so inserting a member
        /// renumbers every member after it.
        /// </summary>
        User,
        Organization,
        OrganizationCalendar,
        UsersByRole,
        UsersByGroup,
        UserFromSubstitutionRule,
        FileCabinet,
        FileCabinetSettings,
        FieldEntryMask,
        ConnectionData,
        SubstitutionRule,
        Role,
        RolesInOrganization,
        UserByName,
        UserByShortName,
        RoleByName,
        SubstitutionRuleByName,
        SubstitutionRulesInSubstitutionList,
        SubstitutionList,
        SubstitutionListsInOrganization,
        ContentServerID,
        Group,
        GroupsInOrganization,
        SelectList
    }

}
