/*
 * Wraps the current session's setting and design service clients for the workflow designer. Every
 * call passes Global.CurrentSession.ClientServiceSession, and the update and publish methods copy
 * values the server returns, such as ids and dates, back onto the object passed in. Callers
 * therefore keep working with the same instance. GetFileCabinetFields turns a cabinet's fields
 * into designer variables and caches them per cabinet guid in static state that lasts for the
 * whole process. UpdateWorkflowVersion decides whether a save creates a new version or overwrites
 * the existing one. GetBpwSelectList builds a named, name-sorted item list for a field's data
 * type.
 */
using RalviVik.Activities;
using RalviVik.Bpw.DataContracts.Common;
using RalviVik.BPW.Infrastructure;
using RalviVik.FileCabinet.Settings;
using RalviVik.Security.ACIs;
using RalviVik.WAFServices.DataContracts;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using RalviVik.WAFServices.DataContracts.FileCabinet;
using RalviVik.WAFServices.DataContracts.Organization;
using RalviVik.WAFServices.DataContracts.Relations;
using RalviVik.WAFServices.DataContracts.Security;
using RalviVik.WAFServices.DataContracts.SelectLists;
using RalviVik.WAFServices.DataContracts.UserManagement;
using System;
using System.Activities;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Xaml;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public static class BpWfServer
    {
        private static Dictionary<Guid, List<DWVariable>> _fileCabinetFields = new Dictionary<Guid, List<DWVariable>>();
        private static Dictionary<Guid, List<DWVariable>> _fileCabinetUserFields = new Dictionary<Guid, List<DWVariable>>(); 
        /// <summary>
        /// Fetches the cabinet by guid, and First throws if the service returns no cabinet. The
        /// dictionary holds the same list object that is returned, so a caller that changes the
        /// list also changes what later calls for that guid receive.
        /// </summary>
        public static List<DWVariable> GetFileCabinetFields(Guid fileCabinetGuid)
        {
            try
            {
                var client = Global.CurrentSession.SettingServiceClient;
                var cabinet = 
                    client.GetFileCabinets(Global.CurrentSession.ClientServiceSession, 
                        new FileCabinetQuery() { Guid = fileCabinetGuid })
                        .First();

                var fields =  cabinet.Fields.Except(cabinet.Fields.Where(f => f.UserDefined == true));
                var userFields = cabinet.Fields.Where(f => f.UserDefined == true);

                // User-defined fields go first, then system fields, and each group is ordered by
                // Name, so the variables appear in that order.
                List<Field> combinedFields = new List<Field>();
                combinedFields.AddRange(userFields.ToArray().OrderBy(f => f.Name).ToList());
                combinedFields.AddRange(fields.ToArray().OrderBy(f => f.Name).ToList());


                List<DWVariable> dwVariables;
                // The cache is keyed only by cabinet guid, and nothing in this class removes
                // entries. Once a cabinet is cached, later changes to its fields do not show up in
                // the returned list, even though the cabinet is fetched again above.
                if (!_fileCabinetUserFields.TryGetValue(fileCabinetGuid, out dwVariables))
                {
                    dwVariables = new List<DWVariable>();
                    var _cabinetFields = combinedFields.ToArray();
                    // The field's type is converted by its enum name, so each name must also exist
                    // in RalviVikType or Enum.Parse throws. A variable name is "DW_" plus the
                    // column name, e.g. DBName "INVOICE_NO" gives "DW_INVOICE_NO".
                    dwVariables = _cabinetFields.Select(fld => new {fld = fld, DWType = Enum.Parse(typeof (RalviVikType), fld.DWType.ToString())})
                        .Select(a => new DWVariable()
                        {
                            Name = "DW_" + a.fld.DBName,
                            DisplayName = a.fld.Name,
                            RalviVikDBName = a.fld.DBName,
                            RalviVikType = a.DWType,
                            ValueType = Global.MapRalviVikTypeToType((RalviVikType) a.DWType),
                            AdditionalParameter = a.fld.DigitsAfterDecimalPoint,
                            IsFCSystemField = !a.fld.UserDefined
                        }
                        )
                        .ToList();
                    // The variables are stored only on a cache miss, and a hit returns the stored
                    // list unchanged.
                    _fileCabinetUserFields[fileCabinetGuid] = dwVariables;
                }
                
                return dwVariables;
            }
            catch
            {
                throw;
            }

        }

       /// <summary>
       /// The service returns the saved definition, and its Id, CreateDate and DeleteDate are
       /// copied onto wf so a newly created definition takes its server id.
       /// </summary>
       public static  void UpdateWorkflowDefinition(WorkflowDefinition wf)
        {
            var res = Global.CurrentSession.BpwDesignServiceClient.UpdateWorkflowDefinition(Global.CurrentSession.ClientServiceSession, wf);
            wf.Id = res.Id;
            wf.CreateDate = res.CreateDate;
            wf.DeleteDate = res.DeleteDate;
        }

        /// <summary>
        /// The save takes one of three paths. Example: a published version 3 whose content changed
        /// is sent with Id set to Guid.Empty and Version set to 4. An unpublished stored version is
        /// sent with its Id and Version kept. In every path the publish date and publish users are
        /// cleared before the call.
        /// </summary>
        public static  void UpdateWorkflowVersion(WorkflowVersion version)
        {
            // An empty definition is replaced by the base workflow serialized to XAML, so the
            // service never receives an empty Definition.
            if (String.IsNullOrEmpty(version.Definition))
            {
                var activityBuilder = Globals.CreateBaseWorkflow(null);
                version.Definition = XamlServices.Save(activityBuilder);
            }
        
            //Save this version
            WorkflowVersion resVersion = null;
            // Guid.Empty marks a version that has not been stored yet. It gets the next version
            // number, and the server-assigned Id and CreateDate are copied back.
            if (version.Id == Guid.Empty)
            {
                version.Version += 1;
                version.PublishDate = DateTime.MinValue;
                version.XmlData.PublishUser.Clear();
                resVersion = Global.CurrentSession.BpwDesignServiceClient.UpdateWorkflowVersion(Global.CurrentSession.ClientServiceSession, version);
                version.Id = resVersion.Id;
                version.CreateDate = resVersion.CreateDate;
            }
            else
            {
                // A published version with more than a name change is saved the same way as a new
                // one: Id is reset, Version is incremented, and the new Id and CreateDate come
                // back from the server.
                if (version.Published && !version.IsOnlyWfNameChanged)
                {
                    version.Id = Guid.Empty;
                    version.Version += 1;
                    version.PublishDate = DateTime.MinValue;
                    version.XmlData.PublishUser.Clear();
                    resVersion = Global.CurrentSession.BpwDesignServiceClient.UpdateWorkflowVersion(Global.CurrentSession.ClientServiceSession, version);
                    version.Id = resVersion.Id;
                    version.CreateDate = resVersion.CreateDate;
                }
                else
                {
                    // This path covers unpublished versions and published ones where only the
                    // workflow name changed. Id and Version stay as they are.
                    version.PublishDate = DateTime.MinValue;
                    version.XmlData.PublishUser.Clear();
                    resVersion = Global.CurrentSession.BpwDesignServiceClient.UpdateWorkflowVersion(Global.CurrentSession.ClientServiceSession, version);
                }
            }

            // ModifyDate and AccessDate are copied back after every path, so resVersion is always
            // set by this point.
            version.ModifyDate = resVersion.ModifyDate;
            version.AccessDate = resVersion.AccessDate;
        }


        /// <summary>
        /// Both instance queries pass the workflow and cabinet ids straight to the design service
        /// and return its result unchanged.
        /// </summary>
        static internal Instance[] GetWorkflowActiveInstances(System.Guid workflowId, System.Guid fileCabinetId)
        {
            return Global.CurrentSession.BpwDesignServiceClient.GetWorkflowActiveInstances(Global.CurrentSession.ClientServiceSession, workflowId, fileCabinetId);
        }

        static internal int GetWorkflowActiveInstancesCount(System.Guid workflowId, System.Guid fileCabinetId)
        {
            return Global.CurrentSession.BpwDesignServiceClient.GetWorkflowActiveInstancesCount(Global.CurrentSession.ClientServiceSession, workflowId, fileCabinetId);
        }

        /// <summary>
        /// The publishing user is set to the current user before the call, and the date the service
        /// returns becomes the model's PublishDate.
        /// </summary>
        internal static void PublishWorkflow(WorkflowVersion Model)
        {
            Model.PublishUserId = Global.CurrentUserId;
            var dtUtc = Global.CurrentSession.BpwDesignServiceClient.PublishWorkflow(Global.CurrentSession.ClientServiceSession, Model, Model.WorkflowId);
            Model.PublishDate = dtUtc;
        }

        /// <summary>
        /// PublishedVersion is cleared locally after the service call, so the definition object
        /// shows no published version without being reloaded.
        /// </summary>
        internal static void UnpublishWorkflow(WorkflowDefinition wf)
        {
            Global.CurrentSession.BpwDesignServiceClient.UnpublishWorkflow(Global.CurrentSession.ClientServiceSession, wf.Id);
            wf.PublishedVersion = String.Empty;
        }

        internal static string GetDefaultWorkflowName(string defaultWFName)
        {
            return Global.CurrentSession.BpwDesignServiceClient.GetDefaultWorkflowName(Global.CurrentSession.ClientServiceSession, defaultWFName);
        }

        /// <summary>
        /// Each data type gets its own name, id and items, and items are sorted by Name.
        /// Afterwards, any type except String, Integer and Decimal is trimmed to recordCount
        /// locally. For those three types, recordCount only reaches the service call in the default
        /// branch.
        /// </summary>
        internal static BpwSelectList GetBpwSelectList(string loginToken, DataTypeEnum fieldDataType, Guid filterGuid, Guid selectListGuid, int additionalParameter, int recordCount)
        {
            var settingClient = Global.CurrentSession.SettingServiceClient;
            var designClient = Global.CurrentSession.BpwDesignServiceClient;
            var res = new BpwSelectList();
            var items = new List<SelectListItem>();

            switch (fieldDataType)
            {
                case DataTypeEnum.UsersFromGroup:

                    // Relations run from the filter guid as a group-or-user source to BpwFilter
                    // targets. Each target id is looked up as a user with one service call per
                    // relation, and ids with no matching user are skipped.
                    var usergroupRelations = Global.CurrentSession.SettingServiceClient.GetResourceRelations(Global.CurrentSession.ClientServiceSession,
                                    new ResourceRelationQuery()
                                    {
                                        TargetType = RelationSettingsType.BpwFilter,
                                        SourceType = RelationSettingsType.GroupOrUser,
                                        SourceID = filterGuid
                                    });

                    foreach (var rel in usergroupRelations)
                    {
                        var user = Global.CurrentSession.SettingServiceClient.GetUserHeaders(Global.CurrentSession.ClientServiceSession,
                                    new UserQuery { Guid = rel.TargetID }).FirstOrDefault();

                        if (user != null)
                        {
                            items.Add(new SelectListItem() { Name = user.Name, Id = user.Guid });
                        }
                    }
                    items = items.OrderBy(u => u.Name).ToList();



                    var group = settingClient.GetGroupHeaders(Global.CurrentSession.ClientServiceSession,
                        new GroupQuery { Guid = filterGuid }).FirstOrDefault();
                    // When the group is not found, the name ends after "Users in group: ". Id and
                    // Items are then not set here, so they keep whatever the new BpwSelectList
                    // holds.
                    if (group != null)
                    {
                        res.Name = String.Format("Users in group: {0}", group.Name);
                        res.Id = filterGuid;
                        res.Items = items;
                    }
                    else
                    {
                        res.Name = String.Format("Users in group: {0}", string.Empty);
                    }
                    break;
                case DataTypeEnum.Roles:
                    var roles = settingClient.GetRoleHeaders(Global.CurrentSession.ClientServiceSession, new RoleQuery());
                    items = roles.Select(role => new SelectListItem() {Name = role.Name, Id = role.Guid}).OrderBy(x => x.Name).ToList();
                    res.Name = "Roles";
                    res.Items = items;
                    break;
                // Each rule guid in the substitution list is looked up separately, and rules that
                // are not found are left out. Each item's Id is the rule guid itself.
                case DataTypeEnum.SubstitutionRules:
                    var sList =
                       settingClient.GetSubstitutionLists(Global.CurrentSession.ClientServiceSession, new SubstitutionListQuery() { Guid = filterGuid }).FirstOrDefault();

                    if (sList != null)
                    {
                        items = new List<SelectListItem>();
                        foreach (var ruleGuid in sList.Rules)
                        {
                            var rule = settingClient.GetSubstitutionRuleHeaders(Global.CurrentSession.ClientServiceSession,
                                    new SubstitutionRuleQuery() { Guid = ruleGuid }).FirstOrDefault();

                            if (rule != null)
                            {
                                items.Add(new SelectListItem() { Id = ruleGuid, Name = rule.Name });
                            }
                        }
                        res.Name =$"Rules in substitution list: {sList.Header.Name}";
                        res.Id = filterGuid;
                        res.Items = items.OrderBy(x => x.Name).ToList();
                    }
                    else
                    {
                        res.Name = String.Format("Rules in substitution list: {0}", string.Empty);
                    }
                    break;
                default:
                    // If no select list header is found, sl?.Name is null and the name becomes
                    // "SelectList - ". Each value from GetSelectListData is a plain string, so
                    // every item gets Guid.Empty as its Id.
                    var sl = settingClient.GetSelectListHeaders(Global.CurrentSession.ClientServiceSession,
                        new RalviVik.WAFServices.DataContracts.SelectLists.SelectListQuery() { Guid = selectListGuid }).FirstOrDefault();

                    res.Name =$"SelectList - {sl?.Name}";
                    res.Id = selectListGuid;

                    items = new List<SelectListItem>();
                    foreach (var o in designClient.GetSelectListData(Global.CurrentSession.ClientServiceSession, selectListGuid, fieldDataType, additionalParameter, recordCount))
                    {
                        items.Add(new SelectListItem { Name = o, Id = Guid.Empty });
                    }

                    res.Items = items.OrderBy(x => x.Name).ToList();
                    break;
            }

            // A recordCount of -1 or below means no limit. Example: Roles with 12 roles and
            // recordCount 5 keeps the first 5 names alphabetically, and recordCount 0 leaves an
            // empty list.
            if((fieldDataType != DataTypeEnum.String) && (fieldDataType != DataTypeEnum.Integer) && (fieldDataType != DataTypeEnum.Decimal))
            { 
                if (recordCount > -1)
                {
                    res.Items = res.Items.Take(recordCount).ToList();
                }
            }

            return res;
        }
    }
}
