// Stand-in for the service contracts of the maker's WAF services: the settings service (login, login tokens,
// version, web connections, the organization's users, groups, roles, relations, file cabinets, lists,
// database connections, field masks and rights) and the workflow design service (workflow definitions,
// versions, publishing, permissions, instances, external database tables, select list data), with the
// operations their callers use.
using System;
using System.Collections.Generic;
using System.ServiceModel;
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
using RalviVik.WAFServices.Exceptions;

namespace RalviVik.WAFServices.Interface
{
	[ServiceContract(Namespace = "http://schemas.example/wafservices")]
	public interface ISettingsService
	{
		[OperationContract, FaultContract(typeof(DWLoginException))]
		ClientServiceSession Login(string userName, string password, string organization);

		[OperationContract]
		ClientServiceSession LoginWithWindowsAuthentication(string organization);

		[OperationContract, FaultContract(typeof(DWLoginException))]
		ClientServiceSession LoginWithToken(string loginToken);

		[OperationContract]
		void Logoff(ClientServiceSession session);

		[OperationContract]
		string CreateLoginToken(ClientServiceSession session, TokenDetails tokenDetails);

		[OperationContract]
		VersionInfo GetVersionInfo();

		[OperationContract]
		List<WebConnectionHeader> GetWebConnectionHeaders(ClientServiceSession session, string connectionName);

		[OperationContract]
		bool HasRight(ClientServiceSession session, DWFunctionalRights right);

		[OperationContract]
		List<ResourceRelation> GetResourceRelations(ClientServiceSession session, ResourceRelationQuery query);

		[OperationContract]
		List<FileCabinetDefinition> GetFileCabinets(ClientServiceSession session, FileCabinetQuery query);

		[OperationContract]
		List<FileCabinetHeader> GetFileCabinetHeaders(ClientServiceSession session, FileCabinetQuery query);

		[OperationContract]
		List<UserHeader> GetUserHeaders(ClientServiceSession session, UserQuery query);

		[OperationContract]
		List<GroupHeader> GetGroupHeaders(ClientServiceSession session, GroupQuery query);

		[OperationContract]
		List<RoleHeader> GetRoleHeaders(ClientServiceSession session, RoleQuery query);

		[OperationContract]
		List<DatabaseConnectionHeader> GetDatabaseConnectionHeaders(ClientServiceSession session, DatabaseConnectionQuery query);

		[OperationContract]
		List<RegularExpression> GetRegularExpressions(ClientServiceSession session, RegExQuery query);

		[OperationContract]
		List<SelectListHeader> GetSelectListHeaders(ClientServiceSession session, SelectListQuery query);

		[OperationContract]
		List<SubstitutionList> GetSubstitutionLists(ClientServiceSession session, SubstitutionListQuery query);

		[OperationContract]
		List<SubstitutionRuleHeader> GetSubstitutionRuleHeaders(ClientServiceSession session, SubstitutionRuleQuery query);
	}
}

namespace RalviVik.WAFServices.Interfaces.BpwDesignService
{
	[ServiceContract(Namespace = "http://schemas.example/wafservices")]
	public interface IBpwDesignService
	{
		[OperationContract]
		bool WorkflowNameExists(ClientServiceSession session, string name);

		/// <summary>The name, or the name with the lowest free number appended when a workflow already has it.</summary>
		[OperationContract]
		string GetDefaultWorkflowName(ClientServiceSession session, string defaultName);

		[OperationContract]
		List<WorkflowDefinition> GetWorkflowDefinitions(ClientServiceSession session);

		/// <summary>Stores the definition (a new one when its Id is empty) and returns it as stored.</summary>
		[OperationContract]
		WorkflowDefinition UpdateWorkflowDefinition(ClientServiceSession session, WorkflowDefinition workflow);

		[OperationContract]
		void DeleteWorkflow(ClientServiceSession session, Guid workflowId);

		[OperationContract]
		WorkflowVersion[] GetWorkflowVersionsById(ClientServiceSession session, Guid workflowId);

		/// <summary>Stores the version (a new one when its Id is empty) and returns it as stored.</summary>
		[OperationContract]
		WorkflowVersion UpdateWorkflowVersion(ClientServiceSession session, WorkflowVersion version);

		[OperationContract]
		void UpdateWorkflowAccessInfo(ClientServiceSession session, WorkflowVersion version);

		/// <summary>Publishes the version and returns the publish time (UTC).</summary>
		[OperationContract]
		DateTime PublishWorkflow(ClientServiceSession session, WorkflowVersion version, Guid workflowId);

		[OperationContract]
		void UnpublishWorkflow(ClientServiceSession session, Guid workflowId);

		[OperationContract]
		WorkflowPermissions GetPermissions(ClientServiceSession session, Guid workflowId);

		[OperationContract]
		void SavePermissions(ClientServiceSession session, WorkflowPermissions permissions);

		[OperationContract]
		Instance[] GetWorkflowActiveInstances(ClientServiceSession session, Guid workflowId, Guid fileCabinetId);

		[OperationContract]
		int GetWorkflowActiveInstancesCount(ClientServiceSession session, Guid workflowId, Guid fileCabinetId);

		[OperationContract]
		WfVersionActiveInstances[] GetWfVersionsActiveInstances(ClientServiceSession session, Guid[] versionIds);

		[OperationContract]
		List<string> GetSelectListData(ClientServiceSession session, Guid selectListGuid, DataTypeEnum dataType, int additionalParameter, int recordCount);

		[OperationContract]
		List<string> GetDBConnectionTableNames(ClientServiceSession session, Guid connectionGuid);

		[OperationContract]
		List<DataField> GetDBConnectionTableColumnNames(ClientServiceSession session, Guid connectionGuid, string tableName);
	}
}
