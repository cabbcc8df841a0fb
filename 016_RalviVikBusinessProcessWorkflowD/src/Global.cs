namespace RalviVik.BusinessProcessWorkflow.Designer
{
    using Activities;
    using RalviVik.Common.Logging;
    using RalviVik.BPW.DesignerResources.Resources;
    using FileCabinet.Settings;
    using Microsoft.Practices.Prism.Regions;
    using RalviVik.Settings.Stamps;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Activities.Presentation.Model;
    using System.Collections;
    using System.Runtime.Serialization;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using BPW.Infrastructure;
    using BPW.Infrastructure.Common;
    using Infrastructure.Messages;
    using Infrastructure.Util;
    using WAFServices.DataContracts;
    using WAFServices.DataContracts.BpwDesignService;
    using WAFServices.DataContracts.SelectLists;
    using ExternalEntity = WAFServices.DataContracts.BpwDesignService.ExternalEntity;
    using ResourceRelationQuery = WAFServices.DataContracts.Relations.ResourceRelationQuery;
    using WAFServices.DataContracts.Relations;
    using WAFServices.Clients;
    using WAFServices.DataContracts.FileCabinet;
    using WAFServices.DataContracts.Organization;
    using WAFServices.DataContracts.SystemSettings;
    using WAFServices.DataContracts.UserManagement;

    public static class Global
    {
        public static BpwClientSession CurrentSession;

        /// <summary>
        /// current active userid
        /// Should be logic user id, not login user id, they might not be equal
        /// </summary>
        public static Guid CurrentUserId
        {
            get { return CurrentSession.ClientServiceSession.UserGuid; }
        }

        /// <summary>
        /// current active user name
        /// </summary>
        public static string CurrentUserName
        {
            get { return CurrentSession.ClientServiceSession.User; }
        }

        /// <summary>
        /// current org name
        /// </summary>
        public static string CurrentOrganization
        {
            get { return CurrentSession.ClientServiceSession.Organization; }
        }

        /// <summary>
        /// Flag indicates if AT restart is in progress. If yes, should not do any related operations
        /// Ex: refresh UI...
        /// </summary>
        public static bool RestartInProgress = false;

        /// <summary>
        /// Current available FileCabinets for current user
        /// </summary>
        public static List<RalviVikFileCabinet> FileCabinets { get; private set; }

        /// <summary>
        /// Fields for selected FileCabinet
        /// </summary>
        public static Dictionary<string, Type> FileCabinetFields;

        /// <summary>
        /// Fields names
        /// </summary>
        public static IList<string> FileCabinetFieldsNames
        {
            get { return FileCabinetFields != null ? FileCabinetFields.Keys.ToArray() : null; }
        }

        public static RalviVikFileCabinet FileCabinet;

        public static Dictionary<string, List<DWVariable>> AllFileCabinetFields;

        public static List<DWFileCabinet> AllFileCabinets;

        /// <summary>
        /// User should not add new item into the list, instead using the new object
        /// User should query DB to update list if needed.
        /// </summary>
        public static List<DWUser> RalviVikUsers { get; set; }

        /// <summary>
        /// User should not add new item into the list, instead using the new object
        /// User should query DB to update list if needed.
        /// </summary>
        public static List<DWExtendedGroup> RalviVikGroupUsers { get; set; }

        public static int _decisionRightColumnWidth = 110;

        public static int _decisionLeftColumnWidth = 100;

        public static int DecisionRightColumnWidth
        {
            get { return _decisionRightColumnWidth; }
        }

        public static int DecisionLeftColumnWidth
        {
            get { return _decisionLeftColumnWidth; }
        }

        /// <summary>
        /// User should not add new item into the list, instead using the new object
        /// User should query DB to update list if needed.
        /// </summary>
        public static List<DWGroup> RalviVikGroups { get; set; }

        /// <summary>
        /// User should not add new item into the list, instead using the new object
        /// User should query DB to update list if needed.
        /// </summary>
        public static List<DWRole> RalviVikRoles { get; set; }

        /// <summary>
        ///User should not add new item into the list, instead using the new object
        ///User should query DB to update list if needed.
        /// </summary>
        public static List<DWDatabaseConnectionSettings> RalviVikDatabaseConnectionSetting { get; set; }

        /// <summary>
        /// User should not add new item into the list, instead using the new object
        /// User should query DB to update list if needed.
        /// </summary>
        public static List<DWFieldEntryMask> RalviVikFieldEntryMasks { get; set; }

        /// <summary>
        /// User should not add new item into the list, instead using the new object
        /// User should query DB to update list if needed.
        /// </summary>
        public static List<ExternalEntity> RalviVikExternalLists { get; set; }

        /// <summary>
        /// User should not add new item into the list, instead using the new object
        /// User should query DB to update list if needed.
        /// </summary>
        public static List<DWSubstitutionList> RalviVikSubstitutionLists { get; set; }

        /// <summary>
        /// User should not add new item into the list, instead using the new object
        /// User should query DB to update list if needed.
        /// </summary>
        public static List<object> AllRalviVikListItems { get; set; }

        /// <summary>
        /// Return first descedent of specified type in an element in the visual tree
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="parent"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static T GetDescedent<T>(UIElement parent, string name = null) where T : UIElement
        {
            T t = default(T);
            if (parent != null)
            {
                for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(parent); i++)
                {
                    // Retrieve child visual at specified index value.
                    var childVisual = System.Windows.Media.VisualTreeHelper.GetChild(parent, i) as DependencyObject;
                    if (childVisual is T)
                    {
                        if (string.IsNullOrEmpty(name))
                        {
                            return childVisual as T;
                        }
                        if ((childVisual as FrameworkElement).Name == name)
                        {
                            return childVisual as T;
                        }
                    }
                    t = GetDescedent<T>(childVisual as UIElement, name);
                    if (t != null)
                    {
                        break;
                    }
                }
            }

            return t;
        }

        /// <summary>
        /// Return first ancestor of specified type in an element in the visual tree
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="child"></param>
        /// <returns></returns>
        public static T GetParent<T>(UIElement child, string name = null) where T : UIElement
        {
            T t = default(T);
            if (child != null)
            {
                DependencyObject parentObject = System.Windows.Media.VisualTreeHelper.GetParent(child as DependencyObject);

                if (parentObject is T)
                {
                    if (string.IsNullOrEmpty(name))
                    {
                        return parentObject as T;
                    }
                    if ((parentObject as FrameworkElement).Name == name)
                    {
                        return parentObject as T;
                    }
                }

                t = GetParent<T>(parentObject as UIElement, name);
            }

            return t;
        }

        /// <summary>
        /// Creates a deep copy of the object by serializing and deserializing it
        /// </summary>
        public static T DeepClone<T>(T obj) where T : class
        {
            using (MemoryStream stream = new MemoryStream())
            {
                NetDataContractSerializer serializer = new NetDataContractSerializer();
                serializer.Serialize(stream, obj);
                stream.Position = 0;
                return serializer.Deserialize(stream) as T;
            }
        }

        /// <summary>
        /// Get all avaialble file cabinets for this login user
        /// </summary>
        public static void SetSystemScopeData()
        {
            SettingsServiceClient settingServiceClient = CurrentSession.SettingServiceClient;
            List<ResourceRelation> relations = settingServiceClient.GetResourceRelations(CurrentSession.ClientServiceSession,
                                    new ResourceRelationQuery
                                    {
                                        SourceID = CurrentSession.ClientServiceSession.UserGuid,
                                        SourceType = RelationSettingsType.User,
                                        TargetType = RelationSettingsType.Role
                                    });

            // The role ids are rebuilt on every call, so roles removed on the server do not linger
            // from an earlier session.
            CurrentUserAssignedRoles = new List<Guid>();
            foreach (var item in relations)
            {
                CurrentUserAssignedRoles.Add(item.TargetID);
            }

            // Only cabinets that cannot serve as satellites, or that use advanced version
            // management, are offered for design; the list is sorted by header name.
            FileCabinets = settingServiceClient.GetFileCabinets(CurrentSession.ClientServiceSession, new RalviVik.WAFServices.DataContracts.FileCabinet.FileCabinetQuery())
                .Where(fc => !fc.Options.CanBeUsedAsSatellite || fc.Options.VersionManagement == VersionManagement.Advanced)
                .OrderBy(fc => fc.Header.Name)
                .Select(fc => new RalviVikFileCabinet() { ID = fc.Guid, Name = fc.Header.Name })
                .ToList();

            // AllFileCabinets comes from the header query with no satellite filter, so it can hold
            // cabinets that FileCabinets leaves out.
            var fcheaders = settingServiceClient.GetFileCabinetHeaders(CurrentSession.ClientServiceSession, new RalviVik.WAFServices.DataContracts.FileCabinet.FileCabinetQuery())
                .Select(fc => new DWFileCabinet() { ID = fc.Guid, Name = fc.Name }).ToList();

            AllFileCabinets = fcheaders;

            var usersheaders = settingServiceClient.GetUserHeaders(CurrentSession.ClientServiceSession, new UserQuery() { Active = true });

            RalviVikUsers = usersheaders.OrderBy(usr => usr.Name).Select(usr1 => new DWUser() { ID = usr1.Guid, Name = usr1.Name, EMail = usr1.EMail }).ToList();

            var groupsHeaders = settingServiceClient.GetGroupHeaders(CurrentSession.ClientServiceSession, new GroupQuery());
            RalviVikGroups = groupsHeaders.OrderBy(grp => grp.Name).Select(grp1 => new DWGroup()
            {
                ID = grp1.Guid,
                Name = grp1.Name,
                IsPublic = grp1.Type == GroupTypes.RalviVikGroup
            }).ToList();

            var rolesHeaders = settingServiceClient.GetRoleHeaders(CurrentSession.ClientServiceSession, new RoleQuery());
            RalviVikRoles = rolesHeaders.OrderBy(role => role.Name).Select(role1 => new DWRole() { ID = role1.Guid, Name = role1.Name }).ToList();

            RalviVikGroupUsers = new List<DWExtendedGroup>();
            foreach (var group in RalviVikGroups)
            {
                var entry = new DWExtendedGroup() { ID = group.ID, Name = group.Name, IsPublic = group.IsPublic };
                // This must run after RalviVikUsers is filled, because GetAssignedUserGroups keeps
                // only user ids found in that list.
                var usersInGroup = GetAssignedUserGroups(entry.ID);
                // A group's members are only active users, sorted by name as RalviVikUsers is,
                // because the list is filtered rather than rebuilt from the relations.
                entry.RalviVikUsers = RalviVikUsers.Where(x => usersInGroup.Contains(x.ID)).ToList();

                RalviVikGroupUsers.Add(entry);
            }

            AllFileCabinetFields = new Dictionary<string, List<DWVariable>>();
            // This is a second cabinet query with no filter, so fields are gathered for every
            // cabinet, keyed by header name; a later cabinet with the same name overwrites the
            // earlier entry.
            var allColleCabinets = settingServiceClient.GetFileCabinets(CurrentSession.ClientServiceSession, new RalviVik.WAFServices.DataContracts.FileCabinet.FileCabinetQuery());
            foreach (var fc in allColleCabinets)
            {
                AllFileCabinetFields[fc.Header.Name] = new List<DWVariable>();
                foreach (var field in fc.Fields)
                {
                    // The field's type is matched to RalviVikType by enum name, so a name with no
                    // matching member makes Enum.Parse throw and stops the whole load.
                    object varType = Enum.Parse(typeof(RalviVikType), field.DWType.ToString());

                    AllFileCabinetFields[fc.Header.Name].Add(new DWVariable()
                    {
                        DisplayName = field.Name,
                        Name = "DW_" + field.DBName,
                        ValueType = MapRalviVikTypeToType((RalviVikType)varType),
                        RalviVikDBName = field.DBName,
                        RalviVikType = (RalviVikType)varType,
                        AdditionalParameter = field.DigitsAfterDecimalPoint,
                        IsFCSystemField = !field.UserDefined
                    });
                }
            }

            // The operand and data type tables are recreated here rather than filled in again,
            // because Dictionary.Add throws on a duplicate key if this method runs twice.
            Const_Operands = new Dictionary<OperationType, string>();
            Const_FormFieldType = new Dictionary<DataTypeEnum, string>();
            Const_Operands.Add(OperationType.Contains, WfDesignerLanguages.DWBPW_ENUM_OPERATIONTYPE_Contains);
            Const_Operands.Add(OperationType.EndsWith, WfDesignerLanguages.DWBPW_ENUM_OPERATIONTYPE_EndsWith);
            Const_Operands.Add(OperationType.Equals, WfDesignerLanguages.DWBPW_ENUM_OPERATIONTYPE_Equals);
            Const_Operands.Add(OperationType.GreaterThanOrEqualsTo, WfDesignerLanguages.DWBPW_ENUM_OPERATIONTYPE_GreaterThanOrEqualsTo);
            Const_Operands.Add(OperationType.GreaterThanTo, WfDesignerLanguages.DWBPW_ENUM_OPERATIONTYPE_GreaterThan);
            Const_Operands.Add(OperationType.HasChanged, WfDesignerLanguages.DWBPW_ENUM_OPERATIONTYPE_HasChanged);
            Const_Operands.Add(OperationType.IsEmpty, WfDesignerLanguages.DWBPW_ENUM_OPERATIONTYPE_IsEmpty);
            Const_Operands.Add(OperationType.IsNotEmpty, WfDesignerLanguages.DWBPW_ENUM_OPERATIONTYPE_IsNotEmpty);
            Const_Operands.Add(OperationType.LessThanTo, WfDesignerLanguages.DWBPW_ENUM_OPERATIONTYPE_LessThan);
            Const_Operands.Add(OperationType.LessThanOrEqualTo, WfDesignerLanguages.DWBPW_ENUM_OPERATIONTYPE_LessThanOrEqualTo);
            Const_Operands.Add(OperationType.NotEquals, WfDesignerLanguages.DWBPW_ENUM_OPERATIONTYPE_NotEquals);
            Const_Operands.Add(OperationType.StartsWith, WfDesignerLanguages.DWBPW_ENUM_OPERATIONTYPE_BeginsWith);

            Const_FormFieldType.Add(DataTypeEnum.Varchar, WfDesignerLanguages.DWBPW_ENUM_DataType_Text);
            Const_FormFieldType.Add(DataTypeEnum.Int, WfDesignerLanguages.DWBPW_ENUM_DataType_Numeric);
            Const_FormFieldType.Add(DataTypeEnum.DateTime, WfDesignerLanguages.DWBPW_ENUM_DataType_Date);
            Const_FormFieldType.Add(DataTypeEnum.UserOfGroup, WfDesignerLanguages.DWBPW_ENUM_DataType_UserOfGroup);
            Const_FormFieldType.Add(DataTypeEnum.Role, WfDesignerLanguages.DWBPW_ENUM_DataType_Role);
            Const_FormFieldType.Add(DataTypeEnum.Rule, WfDesignerLanguages.DWBPW_ENUM_DataType_Rule);

            DWColors = new Dictionary<string, string>();

            foreach (Color color in Stamp.GetAllowedStampColors())
            {
                // Each colour name looks up a resource key built from its name, for example "Red"
                // gives "DWBPW_ENUM_COLORS_Red"; GetString returns null when the key is missing.
                DWColors.Add(color.Name, WfDesignerLanguages.ResourceManager.GetString("DWBPW_ENUM_COLORS_" + color.Name));
            }

            SettingsServiceClient client = CurrentSession.SettingServiceClient;
            DatabaseConnectionQuery query = new DatabaseConnectionQuery
            {
                Relations = new ResourceRelationQuery()
                {
                    SourceType = RelationSettingsType.DatabaseConnection,
                    TargetID = CurrentSession.ClientServiceSession.OrganizationGuid,
                    TargetType = RelationSettingsType.Organization
                }
            };

            // Only connections tied to the current organisation and flagged for external list use
            // are kept; ID.Value throws if a header has no numeric id.
            RalviVikDatabaseConnectionSetting = client.GetDatabaseConnectionHeaders(CurrentSession.ClientServiceSession, query).Where(con =>
                 con.Usage.HasFlag(DatabaseConnectionUsage.ExtListDatabase)).Select(con => new DWDatabaseConnectionSettings()
                 {
                     ID = con.ID.Value,
                     Guid = con.Guid,
                     Name = con.Name
                 }).ToList();

            // The first mask is a blank DWFieldEntryMask, which gives the designer a "no mask"
            // choice ahead of the server masks.
            RalviVikFieldEntryMasks = new List<DWFieldEntryMask>() { new DWFieldEntryMask() };
            RalviVikFieldEntryMasks.AddRange(settingServiceClient.GetRegularExpressions(CurrentSession.ClientServiceSession, new RalviVik.WAFServices.DataContracts.RegEx.RegExQuery()).Select(mask => new DWFieldEntryMask()
                 {
                     ID = mask.Header.ID.Value,
                     Guid = mask.Header.Guid,
                     Name = mask.Header.Name,
                     ErrorText = mask.ErrorText,
                     RegularExpression = mask.Header.Expression
                 }).ToList());

            AllRalviVikListItems = new List<object>();

            // External Entities
            var extLists = CurrentSession.SettingServiceClient.GetSelectListHeaders(CurrentSession.ClientServiceSession, new RalviVik.WAFServices.DataContracts.SelectLists.SelectListQuery());
            ExternalEntity entry1;
            if (extLists != null)
            {
                RalviVikExternalLists = new List<ExternalEntity>();
                // A blank ExternalEntity leads the list as the "none" choice; when the server
                // returns null, RalviVikExternalLists keeps its previous value.
                RalviVikExternalLists.Add(new ExternalEntity());
                foreach (var extList in extLists)
                {
                    entry1 = new ExternalEntity()
                    {
                        Guid = extList.Guid,
                        Name = extList.Name,
                        EntityType = ExternalEntityType.ExternalList
                    };

                    RalviVikExternalLists.Add(entry1);
                }

                AllRalviVikListItems.AddRange(RalviVikExternalLists);
            }

            // Substitution list
            RalviVikSubstitutionLists = new List<DWSubstitutionList>();
            var substitutionLists = CurrentSession.SettingServiceClient.GetSubstitutionLists(CurrentSession.ClientServiceSession, new SubstitutionListQuery());
            DWSubstitutionList entry2;
            foreach (var substitutionList in substitutionLists)
            {
                entry2 = new DWSubstitutionList()
                {
                    ID = substitutionList.Guid,
                    Name = substitutionList.Header.Name,
                    Rules = new List<DWSubstitutionRule>()
                };

                foreach (var guid in substitutionList.Rules)
                {
                    entry2.Rules.Add(
                        new DWSubstitutionRule()
                        {
                            ID = guid,
                            Name = CurrentSession.SettingServiceClient.GetSubstitutionRuleHeaders(CurrentSession.ClientServiceSession, new SubstitutionRuleQuery() { Guid = guid }).FirstOrDefault().Name
                        });
                }

                RalviVikSubstitutionLists.Add(entry2);
            }

            // AllRalviVikListItems ends up in this order: external lists, substitution lists, then
            // groups. The substitution lists added here are in server order, because sorting
            // happens only afterwards.
            AllRalviVikListItems.AddRange(RalviVikSubstitutionLists);

            if (RalviVikGroups != null)
            {
                AllRalviVikListItems.AddRange(RalviVikGroups);
            }

            if (RalviVikSubstitutionLists != null)
            {
                // Reassigning the sorted copy leaves AllRalviVikListItems holding the same objects
                // in their unsorted order.
                RalviVikSubstitutionLists = RalviVikSubstitutionLists.OrderBy(sl => sl.Name).ToList();
            }
        }

        /// <summary>
        /// Returns the ids of users related to the group, not roles; ids that are not in
        /// RalviVikUsers, such as inactive users, are dropped.
        /// </summary>
        private static List<Guid> GetAssignedUserGroups(Guid groupGuid)
        {
            SettingsServiceClient settingServiceClient = CurrentSession.SettingServiceClient;

            List<Guid> roles = new List<Guid>();
            List<ResourceRelation> relations = settingServiceClient.GetResourceRelations(CurrentSession.ClientServiceSession,
                                    new ResourceRelationQuery
                                    {
                                        SourceID = groupGuid,
                                        SourceType = RelationSettingsType.Group,
                                        TargetType = RelationSettingsType.User
                                    });

            // userIds is a lazy query, so it reads RalviVikUsers as it stands each time Contains
            // runs.
            var userIds = RalviVikUsers.Select(u => u.ID);
            foreach (var userGroup in relations.Where(usr => userIds.Contains(usr.TargetID)))
            {
                roles.Add(userGroup.TargetID);
            }

            return roles;
        }

        /// <summary>
        /// Update all avaialble system users, groups and roles for this login user
        /// </summary>
        public static void UpdateSystemUsersData()
        {
            SettingsServiceClient settingServiceClient = CurrentSession.SettingServiceClient;

            // Clear empties the shared list in place, so anything holding a reference to it sees
            // it empty until the refresh finishes; this throws if SetSystemScopeData has not run.
            AllRalviVikListItems.Clear();

            var usersheaders = settingServiceClient.GetUserHeaders(CurrentSession.ClientServiceSession, new UserQuery() { Active = true });

            RalviVikUsers = usersheaders.OrderBy(usr => usr.Name).Select(usr1 => new DWUser() { ID = usr1.Guid, Name = usr1.Name, EMail = usr1.EMail }).ToList();

            var groupsHeaders = settingServiceClient.GetGroupHeaders(CurrentSession.ClientServiceSession, new GroupQuery());
            RalviVikGroups = groupsHeaders.OrderBy(grp => grp.Name).Select(grp1 => new DWGroup()
            {
                ID = grp1.Guid,
                Name = grp1.Name,
                IsPublic = grp1.Type == GroupTypes.RalviVikGroup
            }).ToList();

            var rolesHeaders = settingServiceClient.GetRoleHeaders(CurrentSession.ClientServiceSession, new RoleQuery());
            RalviVikRoles = rolesHeaders.OrderBy(role => role.Name).Select(role1 => new DWRole() { ID = role1.Guid, Name = role1.Name }).ToList();

            RalviVikGroupUsers = new List<DWExtendedGroup>();
            foreach (var group in RalviVikGroups)
            {
                var entry = new DWExtendedGroup() { ID = group.ID, Name = group.Name, IsPublic = group.IsPublic };
                var usersInGroup = GetAssignedUserGroups(entry.ID);
                entry.RalviVikUsers = RalviVikUsers.Where(x => usersInGroup.Contains(x.ID)).ToList();

                RalviVikGroupUsers.Add(entry);
            }


            // Substitution list
            var substitutionLists = CurrentSession.SettingServiceClient.GetSubstitutionLists(CurrentSession.ClientServiceSession, new SubstitutionListQuery());
            // If the server returns null, the earlier substitution lists stay, but they are not
            // added back to the cleared AllRalviVikListItems.
            if (substitutionLists != null)
            {
                RalviVikSubstitutionLists = new List<DWSubstitutionList>();
                DWSubstitutionList entry;
                foreach (var substitutionList in substitutionLists)
                {
                    entry = new DWSubstitutionList()
                    {
                        ID = substitutionList.Guid,
                        Name = substitutionList.Header.Name,
                        Rules = new List<DWSubstitutionRule>()
                    };

                    foreach (var guid in substitutionList.Rules)
                    {
                        entry.Rules.Add(
                            new DWSubstitutionRule()
                            {
                                ID = guid,
                                Name = CurrentSession.SettingServiceClient.GetSubstitutionRuleHeaders(CurrentSession.ClientServiceSession, new SubstitutionRuleQuery() { Guid = guid }).FirstOrDefault().Name
                            });
                    }

                    RalviVikSubstitutionLists.Add(entry);
                }

                AllRalviVikListItems.AddRange(RalviVikSubstitutionLists);
            }


            if (RalviVikGroups != null)
            {
                AllRalviVikListItems.AddRange(RalviVikGroups);
            }

            // The list order here differs from SetSystemScopeData: substitution lists, then
            // groups, then external lists.
            RalviVikSubstitutionLists = RalviVikSubstitutionLists.OrderBy(sl => sl.Name).ToList();

            // External Entities
            RalviVikExternalLists.Clear();
            // The old external list is cleared first, but a new list replaces it only when the
            // server returns headers.
            var extLists = CurrentSession.SettingServiceClient.GetSelectListHeaders(CurrentSession.ClientServiceSession, new RalviVik.WAFServices.DataContracts.SelectLists.SelectListQuery());
            ExternalEntity entry3;
            if (extLists != null)
            {
                RalviVikExternalLists = new List<ExternalEntity>();
                RalviVikExternalLists.Add(new ExternalEntity());
                foreach (var extList in extLists)
                {
                    entry3 = new ExternalEntity()
                    {
                        Guid = extList.Guid,
                        Name = extList.Name,
                        EntityType = ExternalEntityType.ExternalList
                    };

                    RalviVikExternalLists.Add(entry3);
                }

                AllRalviVikListItems.AddRange(RalviVikExternalLists);
            }
        }

        /// <summary>
        /// Update selected users
        /// </summary>
        /// <param name="mi"></param>
        /// <param name="assignToEntriesType"></param>
        /// <param name="assignToEntries"></param>
        /// <returns></returns>
        public static bool UpdateSelectedUsers(ModelItem mi, ModelProperty assignToEntriesType, ModelProperty assignToEntries, ModelProperty selectionTypeID = null)
        {
            bool needUpdate = false;
            // The assignee kind is chosen by the Type stored on the activity; any other type
            // changes nothing and returns false.
            if (assignToEntriesType.ComputedValue as Type == typeof(DWUser))
            {
                List<DWUser> resultRemove = new List<DWUser>();
                var userUpdate = RalviVikUsers;
                // ComputedValue must be an ArrayList of DWUser; a null list throws in foreach and
                // an element of another type throws on the cast.
                foreach (DWUser entry in assignToEntries.ComputedValue as ArrayList)
                {
                    var user = userUpdate.FirstOrDefault(u => u.ID == entry.ID);
                    if (user == null)
                    {
                        needUpdate = true;
                        resultRemove.Add(entry);
                    }
                    else if (user.Equals(entry) == false)
                    {
                        resultRemove.Add(entry);
                        needUpdate = true;
                    }
                    else if (user.Name != entry.Name)
                    {
                        // A rename with no other change is written straight onto the object and
                        // does not set needUpdate, so no edit scope is opened for it.
                        entry.Name = user.Name;
                    }
                }

                if (needUpdate)
                {
                    // Removals happen inside BeginEdit/Complete so the designer records them as
                    // one undoable change; SetValue with the same list makes the model report the
                    // change.
                    using (var editScope = mi.BeginEdit())
                    {
                        if (assignToEntries.Value != null)
                        {
                            foreach (var user in resultRemove)
                            {
                                (assignToEntries.ComputedValue as ArrayList).Remove(user);
                            }
                        }

                        assignToEntries.SetValue(assignToEntries.ComputedValue);
                        editScope.Complete();
                    }
                }
            }
            else if (assignToEntriesType.ComputedValue as Type == typeof(DWRole))
            {
                List<DWRole> resultRemove = new List<DWRole>();
                var roleUpdate = RalviVikRoles;
                foreach (DWRole entry in assignToEntries.ComputedValue as ArrayList)
                {
                    var role = roleUpdate.FirstOrDefault(u => u.ID == entry.ID);
                    if (role == null)
                    {
                        resultRemove.Add(entry);
                        needUpdate = true;
                    }
                    else if (role.Equals(entry) == false)
                    {
                        resultRemove.Add(entry);
                        needUpdate = true;
                    }
                    else if (role.Name != entry.Name)
                    {
                        entry.Name = role.Name;
                    }
                }

                if (needUpdate)
                {
                    using (var editScope = mi.BeginEdit())
                    {
                        if (assignToEntries.Value != null)
                        {
                            foreach (var role in resultRemove)
                            {
                                (assignToEntries.ComputedValue as ArrayList).Remove(role);
                            }
                        }

                        assignToEntries.SetValue(assignToEntries.ComputedValue);
                        editScope.Complete();
                    }
                }
            }
            else if (assignToEntriesType.ComputedValue as Type == typeof(DWSubstitutionRule))
            {
                bool clearListToEmpty = false;
                List<DWSubstitutionRule> resultRemove = new List<DWSubstitutionRule>();
                // selectionTypeID is required for substitution rules; when it is left at its
                // default null this throws, and a stored value that is not a Guid string makes the
                // Guid constructor throw.
                if (selectionTypeID.ComputedValue != null)
                {
                    Guid sltID = new Guid((string)selectionTypeID.ComputedValue);
                    var l = RalviVikSubstitutionLists.FirstOrDefault(l1 => l1.ID == sltID);
                    // If the chosen substitution list no longer exists, both the selection and the
                    // rules are cleared to an empty list rather than being filtered.
                    if (l == null)
                    {
                        needUpdate = true;
                        clearListToEmpty = true;
                    }
                    else
                    {
                        foreach (var rule in assignToEntries.ComputedValue as ArrayList)
                        {
                            var r = l.Rules.Where(r1 => (r1.ID == (rule as DWSubstitutionRule).ID)).FirstOrDefault();
                            if (r == null)
                            {
                                resultRemove.Add(rule as DWSubstitutionRule);
                                needUpdate = true;
                            }
                            else if ((rule as DWSubstitutionRule).Name != r.Name)
                            {
                                (rule as DWSubstitutionRule).Name = r.Name;
                            }
                        }
                    }

                    if (needUpdate)
                    {
                        using (var editScope = mi.BeginEdit())
                        {
                            if (clearListToEmpty)
                            {
                                selectionTypeID.ClearValue();

                                if (assignToEntries.Value != null)
                                {
                                    assignToEntries.ClearValue();
                                }

                                assignToEntries.SetValue(new ArrayList());
                                editScope.Complete();
                            }
                            else
                            {
                                if (assignToEntries.Value != null)
                                {
                                    foreach (var rule in resultRemove)
                                    {
                                        (assignToEntries.ComputedValue as ArrayList).Remove(rule);
                                    }
                                }

                                assignToEntries.SetValue(assignToEntries.ComputedValue);
                                editScope.Complete();
                            }
                        }
                    }
                }
            }

            return needUpdate;
        }

        /// <summary>
        /// Underscores in the task name are doubled before spaces become underscores, so task "A_B"
        /// and field "x y" give "A__B_x_y", which keeps task "A B" ("A_B_...") distinct.
        /// </summary>
        public static string CreateFormFieldVariableName(string taskName, string fieldName)
        {
            return taskName.Replace("_", "__").Replace(" ", "_") + "_" + fieldName.Replace(" ", "_");
        }

        #region Workflow rights

        public enum WorkflowRights
        {
            Designer = 0,
            Controller = 1,
            Administrator = 2
        }

        /// <summary>
        /// Cache for workflow rights by user/org
        /// </summary>
        private static Dictionary<Guid, Dictionary<Global.WorkflowRights, List<Guid>>> WorkflowRightsList;

        /// <summary>
        /// Init cache for workflow rights
        /// </summary>
        public static void InitializeWorkflowRightsCache()
        {
            if (WorkflowRightsList != null)
            {
                WorkflowRightsList.Clear();
            }
            else
            {
                WorkflowRightsList = new Dictionary<Guid, Dictionary<Global.WorkflowRights, List<Guid>>>();
            }
        }

        /// <summary>
        /// Adds only when the workflow is not yet cached, so a later call for the same id never
        /// replaces the stored rights; use UpdateWorkflowRightsCache for that.
        /// </summary>
        public static void CacheWorkflowRights(Guid wfId, WorkflowPermissions wfp)
        {
            // New dictionary for saving workflow rights
            Dictionary<Global.WorkflowRights, List<Guid>> wrdictionary = new Dictionary<Global.WorkflowRights, List<Guid>>();
            // New lists for saving data
            List<Guid> tempList_designers = wfp.WFDesigners.Select(item => item.ID).ToList();
            List<Guid> tempList_controllers = wfp.WFControllers.Select(item => item.ID).ToList();
            wrdictionary.Add(Global.WorkflowRights.Designer, tempList_designers);
            wrdictionary.Add(Global.WorkflowRights.Controller, tempList_controllers);

            // Add dictionary to cache
            if (!WorkflowRightsList.ContainsKey(wfId))
            {
                WorkflowRightsList.Add(wfId, wrdictionary);
            }
        }

        /// <summary>
        /// Update cache of workflow rights
        /// </summary>
        /// <param name="wfId"></param>
        /// <param name="designers"></param>
        /// <param name="controllers"></param>
        public static void UpdateWorkflowRightsCache(Guid wfId, List<Guid> designers, List<Guid> controllers)
        {
            // New dictionary for saving workflow rights
            Dictionary<Global.WorkflowRights, List<Guid>> wrdictionary = new Dictionary<Global.WorkflowRights, List<Guid>>
                {
                    { Global.WorkflowRights.Designer, designers },
                    { Global.WorkflowRights.Controller, controllers }
                };

            // Add dictionary to cache
            if (WorkflowRightsList.ContainsKey(wfId))
            {
                WorkflowRightsList.Remove(wfId);
            }

            WorkflowRightsList.Add(wfId, wrdictionary);
        }

        /// <summary>
        /// loginToken is not used. While a restart is in progress this returns false without asking
        /// the server.
        /// </summary>
        public static bool HasATRights(string loginToken, bool forceGet = false)
        {
            if (RestartInProgress)
            {
                return false;
            }

            if (forceGet)
            {
                RefreshDesignerRight();
            }

            return HasDesignerRight;
        }

        /// <summary>
        /// Null means not yet fetched; the first read of HasDesignerRight queries the server and
        /// the result is kept until RefreshDesignerRight runs.
        /// </summary>
        private static bool? hasDesignerRight = null;
        public static bool HasDesignerRight
        {
            get
            {
                if (!hasDesignerRight.HasValue)
                {
                    RefreshDesignerRight();
                }
                return hasDesignerRight.Value;
            }
        }
        /// <summary>
        /// A failed service call is logged and counted as no right, so the designer right is denied
        /// rather than the error passed on.
        /// </summary>
        public static void RefreshDesignerRight()
        {
            try
            {
                hasDesignerRight = CurrentSession.SettingServiceClient.HasRight(CurrentSession.ClientServiceSession, WAFServices.DataContracts.Common.DWFunctionalRights.WFA_WorkflowDesigner);
            }
            catch (Exception ex)
            {
                DWLog.Exception(ex);
                hasDesignerRight = false;
            }
        }

        public static List<Guid> CurrentUserAssignedRoles;

        /// <summary>
        /// Returns true if wf for the id exists
        /// </summary>
        /// <param name="wfId">Workflow ID</param>
        /// <returns>True if wf for the id exists</returns>
        public static bool WorkflowIsCached(Guid wfId)
        {
            return WorkflowRightsList.ContainsKey(wfId);
        }

        /// <summary>
        /// Returns true when user is Designer in current active Organization
        /// </summary>
        /// <param name="ID">ID for verification</param>
        /// <param name="wfId">Workflowdesigner ID</param>
        /// <returns>return true whenUser is designer in current organization</returns>
        public static bool IsDesigner(Guid ID, Guid wfId)
        {
            if (WorkflowRightsList.ContainsKey(wfId))
            {
                var dictionary = WorkflowRightsList[wfId];
                // An empty rights entry is treated as no access; a non-empty entry without a
                // Designer key would throw.
                if (dictionary.Count == 0)  // No roles are assigned as designers
                {
                    return false;
                }

                List<Guid> designers = dictionary[WorkflowRights.Designer];
                return designers.Contains(ID);
            }

            return false;
        }

        /// <summary>
        /// Returns true when user is controller in current active Organization
        /// </summary>
        /// <param name="ID">ID for verification</param>
        /// <param name="wfId">Workflowdesigner ID</param>
        /// <returns>Returns true when user is controller in current active Organization</returns>
        public static bool IsController(Guid ID, Guid wfId)
        {
            if (WorkflowRightsList.ContainsKey(wfId))
            {
                var dictionary = WorkflowRightsList[wfId];
                if (dictionary.Count == 0)  // No roles are assigned as controllers
                {
                    return false;
                }

                List<Guid> controllers = dictionary[WorkflowRights.Controller];
                return controllers.Contains(ID);
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Only DateTime and Float map to their own types; Date, LargeText, Integer and every other
        /// value are held as strings.
        /// </summary>
        public static Type MapRalviVikTypeToType(RalviVik.FileCabinet.Settings.RalviVikType dwType)
        {
            switch (dwType)
            {
                case RalviVikType.DateTime:
                    return typeof(DateTime);
                case RalviVikType.Date:
                case RalviVikType.LargeText:
                    return typeof(string);
                case RalviVikType.Float:
                    return typeof(decimal);
                case RalviVikType.Integer:
                default:
                    return typeof(string);
            }
        }

        /// <summary>
        /// Checks a non-negative decimal string with at most num digits after the point; num 2
        /// accepts "12.34" and "12." but rejects "1.234" and "-1". Zero allows digits only, and the
        /// empty string always matches.
        /// </summary>
        public static bool MatchStringPattern(int num, string str)
        {
            string pattern;
            if (num == 0)
            {
                pattern = @"^[0-9]*$";
            }
            else
            {
                pattern = @"^[0-9]*[.]{0,1}[0-9]{0," + num + @"}$";
            }
            Regex reg = new Regex(pattern);
            return reg.IsMatch(str);
        }

        #region Colors

        public static Dictionary<string, string> DWColors;
        public static Dictionary<OperationType, string> Const_Operands;
        public static Dictionary<DataTypeEnum, string> Const_FormFieldType;

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the user name of the session opened with the login token
        /// </summary>
        /// <param name="loginToken"></param>
        /// <returns></returns>
        public static string GetUserNameByToken(string loginToken)
        {
            // Opens a short session with the token only to read the user name, then logs it off;
            // if reading fails, the logoff does not happen.
            string userName;
            try
            {
                // Get the user name
                WAFServices.ClientServiceSession csSession = Global.CurrentSession.SettingServiceClient.LoginWithToken(loginToken);
                userName = csSession.User;
                Global.CurrentSession.SettingServiceClient.Logoff(csSession);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return userName;
        }
        #endregion
    }
}
