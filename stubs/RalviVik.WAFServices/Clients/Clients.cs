// Stand-in for RalviVik.WAFServices.Clients (maker's WAF services client library): WCF clients of the settings
// service and of the workflow design service.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using RalviVik.WAFServices.DataContracts.Common;
using RalviVik.WAFServices.DataContracts.FileCabinet;
using RalviVik.WAFServices.DataContracts.Organization;
using RalviVik.WAFServices.DataContracts.RegEx;
using RalviVik.WAFServices.DataContracts.Relations;
using RalviVik.WAFServices.DataContracts.SelectLists;
using RalviVik.WAFServices.DataContracts.SystemSettings;
using RalviVik.WAFServices.DataContracts.UserManagement;
using RalviVik.WAFServices.DataContracts.Web;
using SubstitutionList = RalviVik.WAFServices.DataContracts.Organization.SubstitutionList;
using RalviVik.WAFServices.Interface;
using RalviVik.WAFServices.Interfaces.BpwDesignService;

namespace RalviVik.WAFServices.Clients
{
	public class SettingsServiceClient : ClientBase<ISettingsService>, ISettingsService
	{
		public SettingsServiceClient(Binding binding, EndpointAddress address)
			: base(binding, address)
		{
		}

		/// <summary>Whether the owner of this client logs in again by itself when its session runs out.</summary>
		public bool AutoRelog { get; set; }

		public ClientServiceSession Login(string userName, string password, string organization)
		{
			return Channel.Login(userName, password, organization);
		}

		public ClientServiceSession LoginWithWindowsAuthentication(string organization)
		{
			return Channel.LoginWithWindowsAuthentication(organization);
		}

		public string CreateLoginToken(ClientServiceSession session, TokenDetails tokenDetails)
		{
			return Channel.CreateLoginToken(session, tokenDetails);
		}

		public VersionInfo GetVersionInfo()
		{
			return Channel.GetVersionInfo();
		}

		public List<WebConnectionHeader> GetWebConnectionHeaders(ClientServiceSession session, string connectionName)
		{
			return Channel.GetWebConnectionHeaders(session, connectionName);
		}

		public ClientServiceSession LoginWithToken(string loginToken)
		{
			return Channel.LoginWithToken(loginToken);
		}

		public void Logoff(ClientServiceSession session)
		{
			Channel.Logoff(session);
		}

		public bool HasRight(ClientServiceSession session, DWFunctionalRights right)
		{
			return Channel.HasRight(session, right);
		}

		public List<ResourceRelation> GetResourceRelations(ClientServiceSession session, ResourceRelationQuery query)
		{
			return Channel.GetResourceRelations(session, query);
		}

		public List<FileCabinetDefinition> GetFileCabinets(ClientServiceSession session, FileCabinetQuery query)
		{
			return Channel.GetFileCabinets(session, query);
		}

		public List<FileCabinetHeader> GetFileCabinetHeaders(ClientServiceSession session, FileCabinetQuery query)
		{
			return Channel.GetFileCabinetHeaders(session, query);
		}

		public List<UserHeader> GetUserHeaders(ClientServiceSession session, UserQuery query)
		{
			return Channel.GetUserHeaders(session, query);
		}

		public List<GroupHeader> GetGroupHeaders(ClientServiceSession session, GroupQuery query)
		{
			return Channel.GetGroupHeaders(session, query);
		}

		public List<RoleHeader> GetRoleHeaders(ClientServiceSession session, RoleQuery query)
		{
			return Channel.GetRoleHeaders(session, query);
		}

		public List<DatabaseConnectionHeader> GetDatabaseConnectionHeaders(ClientServiceSession session, DatabaseConnectionQuery query)
		{
			return Channel.GetDatabaseConnectionHeaders(session, query);
		}

		public List<RegularExpression> GetRegularExpressions(ClientServiceSession session, RegExQuery query)
		{
			return Channel.GetRegularExpressions(session, query);
		}

		public List<SelectListHeader> GetSelectListHeaders(ClientServiceSession session, SelectListQuery query)
		{
			return Channel.GetSelectListHeaders(session, query);
		}

		public List<SubstitutionList> GetSubstitutionLists(ClientServiceSession session, SubstitutionListQuery query)
		{
			return Channel.GetSubstitutionLists(session, query);
		}

		public List<SubstitutionRuleHeader> GetSubstitutionRuleHeaders(ClientServiceSession session, SubstitutionRuleQuery query)
		{
			return Channel.GetSubstitutionRuleHeaders(session, query);
		}
	}

	public class BpwDesignServiceClient : ClientBase<IBpwDesignService>, IBpwDesignService
	{
		public BpwDesignServiceClient(Binding binding, EndpointAddress address)
			: base(binding, address)
		{
		}

		public bool WorkflowNameExists(ClientServiceSession session, string name)
		{
			return Channel.WorkflowNameExists(session, name);
		}

		public string GetDefaultWorkflowName(ClientServiceSession session, string defaultName)
		{
			return Channel.GetDefaultWorkflowName(session, defaultName);
		}

		public List<WorkflowDefinition> GetWorkflowDefinitions(ClientServiceSession session)
		{
			return Channel.GetWorkflowDefinitions(session);
		}

		public WorkflowDefinition UpdateWorkflowDefinition(ClientServiceSession session, WorkflowDefinition workflow)
		{
			return Channel.UpdateWorkflowDefinition(session, workflow);
		}

		public void DeleteWorkflow(ClientServiceSession session, Guid workflowId)
		{
			Channel.DeleteWorkflow(session, workflowId);
		}

		public WorkflowVersion[] GetWorkflowVersionsById(ClientServiceSession session, Guid workflowId)
		{
			return Channel.GetWorkflowVersionsById(session, workflowId);
		}

		public WorkflowVersion UpdateWorkflowVersion(ClientServiceSession session, WorkflowVersion version)
		{
			return Channel.UpdateWorkflowVersion(session, version);
		}

		public void UpdateWorkflowAccessInfo(ClientServiceSession session, WorkflowVersion version)
		{
			Channel.UpdateWorkflowAccessInfo(session, version);
		}

		public DateTime PublishWorkflow(ClientServiceSession session, WorkflowVersion version, Guid workflowId)
		{
			return Channel.PublishWorkflow(session, version, workflowId);
		}

		public void UnpublishWorkflow(ClientServiceSession session, Guid workflowId)
		{
			Channel.UnpublishWorkflow(session, workflowId);
		}

		public WorkflowPermissions GetPermissions(ClientServiceSession session, Guid workflowId)
		{
			return Channel.GetPermissions(session, workflowId);
		}

		public void SavePermissions(ClientServiceSession session, WorkflowPermissions permissions)
		{
			Channel.SavePermissions(session, permissions);
		}

		public Instance[] GetWorkflowActiveInstances(ClientServiceSession session, Guid workflowId, Guid fileCabinetId)
		{
			return Channel.GetWorkflowActiveInstances(session, workflowId, fileCabinetId);
		}

		public int GetWorkflowActiveInstancesCount(ClientServiceSession session, Guid workflowId, Guid fileCabinetId)
		{
			return Channel.GetWorkflowActiveInstancesCount(session, workflowId, fileCabinetId);
		}

		public WfVersionActiveInstances[] GetWfVersionsActiveInstances(ClientServiceSession session, Guid[] versionIds)
		{
			return Channel.GetWfVersionsActiveInstances(session, versionIds);
		}

		public List<string> GetSelectListData(ClientServiceSession session, Guid selectListGuid, DataTypeEnum dataType, int additionalParameter, int recordCount)
		{
			return Channel.GetSelectListData(session, selectListGuid, dataType, additionalParameter, recordCount);
		}

		public List<string> GetDBConnectionTableNames(ClientServiceSession session, Guid connectionGuid)
		{
			return Channel.GetDBConnectionTableNames(session, connectionGuid);
		}

		public List<DataField> GetDBConnectionTableColumnNames(ClientServiceSession session, Guid connectionGuid, string tableName)
		{
			return Channel.GetDBConnectionTableColumnNames(session, connectionGuid, tableName);
		}
	}
}
