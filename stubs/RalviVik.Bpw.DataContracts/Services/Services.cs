// Stand-in for the service contracts of RalviVik.Bpw.DataContracts.Services (maker's workflow server
// contracts): the task-list service (the 24 operations as 002's client calls them), the notification
// service and the duplex event broker with its callback.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using RalviVik.Bpw.DataContracts.Common;
using RalviVik.Bpw.DataContracts.Enums;
using RalviVik.Bpw.DataContracts.Events;
using RalviVik.Bpw.DataContracts.Exceptions;
using RalviVik.Bpw.DataContracts.Properties;
using RalviVik.Bpw.DataContracts.TaskList;
using RalviVik.WAFServices.DataContracts.BpwDesignService;

namespace RalviVik.Bpw.DataContracts.Services
{
	[ServiceContract(Namespace = ContractNamespaces.Bpw)]
	[ServiceKnownType(typeof(List<ExternalEntity>))]
	public interface IBpwTaskListService
	{
		[OperationContract, FaultContract(typeof(FaultData))]
		UserSessionInfo GetUserSessionInfo(string loginToken, RoleType roleType);

		[OperationContract, FaultContract(typeof(FaultData))]
		List<WorkflowInformation> GetActiveWorkflows(string loginToken, RoleType roleType);

		[OperationContract, FaultContract(typeof(FaultData))]
		WorkflowInformation GetWorkflowInformation(string loginToken, RoleType roleType, string workflowId);

		[OperationContract]
		int GetLockTimeOut();

		[OperationContract, FaultContract(typeof(FaultData))]
		TaskListPage GetTasks(string loginToken, Guid workflowId, RoleType roleType, ListInfo listInfo);

		[OperationContract, FaultContract(typeof(FaultData))]
		TaskListItem GetSingleTask(string loginToken, Guid workflowID, RoleType roleType, Guid taskId);

		[OperationContract, FaultContract(typeof(FaultData))]
		CompositeTaskData GetTaskData(string loginToken, Guid taskId);

		[OperationContract, FaultContract(typeof(FaultData))]
		TaskData GetStampSettings(string loginToken, Guid taskId);

		[OperationContract, FaultContract(typeof(FaultData))]
		void Confirm(string loginToken, ConfirmDecision decision, ActivityType activityType, bool perfomFieldNormalisation = true);

		[OperationContract, FaultContract(typeof(FaultData))]
		ProtoStamp ProcessStamp(string loginToken, ConfirmDecision confirmDecision);

		[OperationContract, FaultContract(typeof(FaultData))]
		void CommitStamp(string loginToken, Guid transactionId);

		[OperationContract, FaultContract(typeof(FaultData))]
		void RollbackStamp(string loginToken, Guid transactionId);

		[OperationContract, FaultContract(typeof(FaultData))]
		void Refresh(string loginToken, Guid taskId);

		[OperationContract, FaultContract(typeof(FaultData))]
		void MarkAsRead(string loginToken, Guid taksId, bool isRead);

		[OperationContract, FaultContract(typeof(FaultData))]
		void StopWorkflow(string loginToken, List<Guid> instanceId);

		[OperationContract, FaultContract(typeof(FaultData))]
		void Reassign(string loginToken, Guid taskId, RoleType roleType, ReassignData reassignData);

		[OperationContract, FaultContract(typeof(FaultData))]
		List<DocumentWorkflowMetadata> GetDocumentHistoryWorkflowsMetadata(string loginToken, Guid fileCabinetId, int dvVerID);

		[OperationContract, FaultContract(typeof(FaultData))]
		List<DocumentWorkflowHistoryStep> GetDocumentWorkflowHistory(string loginToken, Guid instanceId);

		[OperationContract, FaultContract(typeof(FaultData))]
		string LockTask(string loginToken, Guid taskId, bool applyLock);

		[OperationContract, FaultContract(typeof(FaultData))]
		BpwSelectList GetSelectList(string loginToken, DataTypeEnum fieldDataType, Guid filterGuid, Guid selectListGuid,
			int additionalParameter, object filterText, int recordCount = -1);

		[OperationContract, FaultContract(typeof(FaultData))]
		AssignToEntities GetAssignToEntities(string loginToken);

		[OperationContract, FaultContract(typeof(FaultData))]
		string CreateIntegrationViewerUrl(Guid fileCabinetID, int docId, string loginToken);

		[OperationContract, FaultContract(typeof(FaultData))]
		TaskListItem GetSingleTaskFromInstanceId(string loginToken, Guid workflowID, RoleType roleType, Guid instanceId);

		[OperationContract, FaultContract(typeof(FaultData))]
		void ResumeWorkflow(string loginToken, Guid workflowId, string credentialsLoginToken);
	}

	/// <summary>Tells the workflow server that a document was stored for a task.</summary>
	[ServiceContract(Namespace = ContractNamespaces.Bpw)]
	public interface IBpwNotificationService
	{
		[OperationContract]
		bool OnNewDocument(Guid fileCabinetId, string metadata, Guid taskIdentifier);
	}

	/// <summary>What the event broker calls back on each subscriber.</summary>
	public interface IEventBrokerCallback
	{
		[OperationContract(IsOneWay = true)]
		void OnEvent(EventData eventData);
	}

	[ServiceContract(Namespace = ContractNamespaces.Bpw, CallbackContract = typeof(IEventBrokerCallback), SessionMode = SessionMode.Required)]
	public interface IEventBroker
	{
		[OperationContract(IsOneWay = true)]
		void Subscribe(Guid subscrId);
	}
}
