/*
 * Gives callers a typed proxy for the task-list service by handing every call straight to the
 * ClientBase channel, with arguments and results passed through unchanged. The class keeps no
 * state of its own beyond the channel, so login tokens, task ids and transaction ids must be
 * carried by the caller from one call to the next. Exceptions raised by the service or the
 * transport reach the caller as WCF throws them.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Collections.Generic;

using RalviVik.Bpw.DataContracts.Properties;
using RalviVik.Bpw.DataContracts.Services;
using RalviVik.Bpw.DataContracts.TaskList;
using RalviVik.Bpw.DataContracts.Enums;
using RalviVik.Bpw.DataContracts.Common;

using DesignDataEnums = RalviVik.WAFServices.DataContracts.BpwDesignService;


namespace RalviVik.Bpw.Clients
{
	public class BpwTaskListServiceClient : ClientBase<IBpwTaskListService>, IBpwTaskListService
	{
		/// <summary>
		/// Takes the binding and address from the named endpoint element in the application
		/// configuration, so a missing or mismatched name fails when the client is built rather
		/// than on the first call.
		/// </summary>
		public BpwTaskListServiceClient(string endpointConfigurationName) :
				base(endpointConfigurationName)
		{
		}

		/// <summary>
		/// Builds the channel from code and skips the configuration file, so the binding passed in
		/// must match what the service endpoint expects.
		/// </summary>
		public BpwTaskListServiceClient(Binding binding, EndpointAddress address)
			: base(binding, address)
		{
		}

		public UserSessionInfo GetUserSessionInfo(string loginToken, DesignDataEnums.RoleType roleType)
		{
			return Channel.GetUserSessionInfo(loginToken, roleType);
		}

		public List<WorkflowInformation> GetActiveWorkflows(string loginToken, DesignDataEnums.RoleType roleType)
		{
			return Channel.GetActiveWorkflows(loginToken, roleType);
		}

		public WorkflowInformation GetWorkflowInformation(string loginToken, DesignDataEnums.RoleType roleType, string workflowId)
		{
			return Channel.GetWorkflowInformation(loginToken, roleType, workflowId);
		}

		public int GetLockTimeOut()
		{
			return Channel.GetLockTimeOut();
		}

		public TaskListPage GetTasks(string loginToken, Guid workflowId, DesignDataEnums.RoleType roleType, ListInfo listInfo)
		{
			return Channel.GetTasks(loginToken, workflowId, roleType, listInfo);
		}

		public TaskListItem GetSingleTask(string loginToken, Guid workflowID, DesignDataEnums.RoleType roleType, Guid taskId)
		{
			return Channel.GetSingleTask(loginToken, workflowID, roleType, taskId);
		}

		public CompositeTaskData GetTaskData(string loginToken, Guid taskId)
		{
			return Channel.GetTaskData(loginToken, taskId);
		}

		public TaskData GetStampSettings(string loginToken, Guid taskId)
		{
			return Channel.GetStampSettings(loginToken, taskId);
		}

		/// <summary>
		/// The flag defaults to true here and is always sent explicitly, so the service receives
		/// true unless the caller passes false.
		/// </summary>
		public void Confirm(string loginToken, ConfirmDecision decision, ActivityType activityType, bool perfomFieldNormalisation = true)
		{
			Channel.Confirm(loginToken, decision, activityType, perfomFieldNormalisation);
		}

		/// <summary>
		/// ProcessStamp, CommitStamp and RollbackStamp are separate calls with nothing linking them
		/// in this class; any transaction id passed back later must come from the caller's own
		/// bookkeeping.
		/// </summary>
		public ProtoStamp ProcessStamp(string loginToken, ConfirmDecision confirmDecision)
		{
			return Channel.ProcessStamp(loginToken, confirmDecision);
		}

		public void CommitStamp(string loginToken, Guid transactionId)
		{
			Channel.CommitStamp(loginToken, transactionId);
		}

		public void RollbackStamp(string loginToken, Guid transactionId)
		{
			Channel.RollbackStamp(loginToken, transactionId);
		}

		public void Refresh(string loginToken, Guid taskId)
		{
			Channel.Refresh(loginToken, taskId);
		}

		public void MarkAsRead(string loginToken, Guid taksId, bool isRead)
		{
			Channel.MarkAsRead(loginToken, taksId, isRead);
		}

		/// <summary>
		/// The whole list goes out in one call, so a null or empty list reaches the service exactly
		/// as given.
		/// </summary>
		public void StopWorkflow(string loginToken, List<Guid> instanceId)
		{
			Channel.StopWorkflow(loginToken, instanceId);
		}

		public void Reassign(string loginToken, Guid taskId, DesignDataEnums.RoleType roleType, ReassignData reassignData)
		{
			Channel.Reassign(loginToken, taskId, roleType, reassignData);
		}

		public List<DocumentWorkflowMetadata> GetDocumentHistoryWorkflowsMetadata(string loginToken, Guid fileCabinetId, int dvVerID)
		{
			return Channel.GetDocumentHistoryWorkflowsMetadata(loginToken, fileCabinetId, dvVerID);
		}

		public List<DocumentWorkflowHistoryStep> GetDocumentWorkflowHistory(string loginToken, Guid instanceId)
		{
			return Channel.GetDocumentWorkflowHistory(loginToken, instanceId);
		}

		public string LockTask(string loginToken, Guid taskId, bool applyLock)
		{
			return Channel.LockTask(loginToken, taskId, applyLock);
		}

		/// <summary>
		/// When the caller omits recordCount, -1 is forwarded unchanged; filterText is typed
		/// object, so whatever is passed must be serializable under the service contract.
		/// </summary>
		public BpwSelectList GetSelectList(string loginToken, DesignDataEnums.DataTypeEnum fieldDataType, Guid filterGuid, Guid selectListGuid,
			int additionalParameter, object filterText, int recordCount = -1)
		{
			return Channel.GetSelectList(loginToken, fieldDataType, filterGuid, selectListGuid, additionalParameter, filterText, recordCount);
		}

		public AssignToEntities GetAssignToEntities(string loginToken)
		{
			return Channel.GetAssignToEntities(loginToken);
		}

		public string CreateIntegrationViewerUrl(Guid fileCabinetID, int docId, string loginToken)
		{
			return Channel.CreateIntegrationViewerUrl(fileCabinetID, docId, loginToken);
		}

		public TaskListItem GetSingleTaskFromInstanceId(string loginToken, Guid workflowID,
			DesignDataEnums.RoleType roleType, Guid instanceId)
		{
			return Channel.GetSingleTaskFromInstanceId(loginToken, workflowID, roleType, instanceId);
		}

		/// <summary>
		/// Two tokens travel together: loginToken, as in every other call, plus
		/// credentialsLoginToken as a separate argument.
		/// </summary>
		public void ResumeWorkflow(string loginToken, Guid workflowId, string credentialsLoginToken)
		{
			Channel.ResumeWorkflow(loginToken, workflowId, credentialsLoginToken);
		}
	}
}
