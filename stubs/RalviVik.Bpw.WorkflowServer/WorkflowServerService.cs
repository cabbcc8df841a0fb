// Stand-in for the maker's business-process-workflow server: implements the task-list service, the
// notification service and the event broker of RalviVik.Bpw.DataContracts over tasks, users and
// subscriptions held in memory, so the clients of 002 make real round trips.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using RalviVik.Bpw.DataContracts.Common;
using RalviVik.Bpw.DataContracts.Enums;
using RalviVik.Bpw.DataContracts.Events;
using RalviVik.Bpw.DataContracts.Exceptions;
using RalviVik.Bpw.DataContracts.Services;
using RalviVik.Bpw.DataContracts.TaskList;
using RalviVik.WAFServices.DataContracts.BpwDesignService;

namespace RalviVik.Bpw.WorkflowServer
{
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple,
		IncludeExceptionDetailInFaults = false)]
	public class WorkflowServerService : IBpwTaskListService, IBpwNotificationService, IEventBroker
	{
		private class TaskEntry
		{
			public TaskListItem Item;
			public TaskData Data;
			public DateTime LockedAt;
		}

		private class InstanceEntry
		{
			public Guid InstanceId;
			public Guid WorkflowId;
			public Guid FileCabinetId;
			public int DocId;
			public List<DocumentWorkflowHistoryStep> History = new List<DocumentWorkflowHistoryStep>();
		}

		/// <summary>A document stored for a task, as OnNewDocument reported it.</summary>
		public class ReceivedDocument
		{
			public Guid FileCabinetId;
			public string Metadata;
			public Guid TaskIdentifier;
		}

		private readonly object sync = new object();
		private readonly Dictionary<string, UserSessionInfo> users = new Dictionary<string, UserSessionInfo>();
		private readonly Dictionary<Guid, string> workflows = new Dictionary<Guid, string>();
		private readonly Dictionary<Guid, InstanceEntry> instances = new Dictionary<Guid, InstanceEntry>();
		private readonly Dictionary<Guid, TaskEntry> tasks = new Dictionary<Guid, TaskEntry>();
		private readonly Dictionary<Guid, ConfirmDecision> pendingStamps = new Dictionary<Guid, ConfirmDecision>();
		private readonly Dictionary<Guid, IEventBrokerCallback> subscribers = new Dictionary<Guid, IEventBrokerCallback>();
		private readonly List<Guid> resumedWorkflows = new List<Guid>();
		private readonly List<ReceivedDocument> receivedDocuments = new List<ReceivedDocument>();

		public WorkflowServerService(int lockTimeOut, string viewerBaseUrl)
		{
			LockTimeOut = lockTimeOut;
			ViewerBaseUrl = viewerBaseUrl;
		}

		public int LockTimeOut { get; private set; }
		public string ViewerBaseUrl { get; private set; }

		public List<ReceivedDocument> ReceivedDocuments
		{
			get { lock (sync) return receivedDocuments.ToList(); }
		}

		public List<Guid> ResumedWorkflows
		{
			get { lock (sync) return resumedWorkflows.ToList(); }
		}

		#region Server side: users, workflows and tasks

		public UserSessionInfo AddUser(string loginToken, string userName)
		{
			var user = new UserSessionInfo { UserId = Guid.NewGuid(), UserName = userName };
			lock (sync)
				users[loginToken] = user;
			return user;
		}

		/// <summary>
		/// Starts an instance of the workflow on a document and gives its first task to a user, as the
		/// engine does when a workflow is triggered.
		/// </summary>
		public TaskListItem CreateTask(Guid workflowId, string workflowName, string activityName, string assignedTo,
			Guid fileCabinetId, int docId, List<Decision> decisions, StampSettings stampSettings = null)
		{
			var instance = new InstanceEntry { InstanceId = Guid.NewGuid(), WorkflowId = workflowId, FileCabinetId = fileCabinetId, DocId = docId };
			var item = new TaskListItem
			{
				TaskId = Guid.NewGuid(),
				InstanceId = instance.InstanceId,
				WorkflowId = workflowId,
				ActivityName = activityName,
				AssignedTo = assignedTo,
				FileCabinetId = fileCabinetId,
				DocId = docId,
				ReceivedOn = DateTime.UtcNow
			};
			lock (sync)
			{
				workflows[workflowId] = workflowName;
				instances[instance.InstanceId] = instance;
				tasks[item.TaskId] = new TaskEntry
				{
					Item = item,
					Data = new TaskData { ActivityDescription = activityName, Decisions = decisions ?? new List<Decision>(), StampSettings = stampSettings }
				};
				AddStep(instance, item.TaskId, activityName, assignedTo, "Started", null);
			}
			Publish(new EventData { EventType = EventTypes.TaskCreated, InstanceId = instance.InstanceId, ActionId = item.TaskId });
			return item;
		}

		#endregion

		#region Helpers

		private static FaultException<FaultData> Fault(ExceptionTypeEnum type, string message)
		{
			return new FaultException<FaultData>(new BpWfServerException(type, message).ToFaultData(), message);
		}

		private UserSessionInfo UserOf(string loginToken)
		{
			UserSessionInfo user;
			if (loginToken == null || !users.TryGetValue(loginToken, out user))
				throw Fault(ExceptionTypeEnum.InvalidLoginToken, "The login token is not valid.");
			return user;
		}

		private TaskEntry TaskOf(Guid taskId)
		{
			TaskEntry task;
			if (!tasks.TryGetValue(taskId, out task))
				throw Fault(ExceptionTypeEnum.TaskNotFound, "Task " + taskId + " does not exist.");
			return task;
		}

		/// <summary>Controllers see every task, other users only the tasks given to them.</summary>
		private IEnumerable<TaskEntry> VisibleTasks(UserSessionInfo user, RoleType roleType)
		{
			return tasks.Values.Where(t => roleType == RoleType.Controller || t.Item.AssignedTo == user.UserName);
		}

		private bool IsLockedByOther(TaskEntry task, UserSessionInfo user)
		{
			return !string.IsNullOrEmpty(task.Item.LockedBy) && task.Item.LockedBy != user.UserName
				&& DateTime.UtcNow - task.LockedAt < TimeSpan.FromMinutes(LockTimeOut);
		}

		private void AddStep(InstanceEntry instance, Guid taskId, string activityName, string userName, string operation, List<BaseField> fields)
		{
			instance.History.Add(new DocumentWorkflowHistoryStep
			{
				StepNumber = instance.History.Count + 1,
				TaskId = taskId,
				ActivityName = activityName,
				UserName = userName,
				OperationTitle = operation,
				StepDate = DateTime.UtcNow,
				Fields = fields ?? new List<BaseField>()
			});
		}

		private WorkflowInformation InfoOf(Guid workflowId, UserSessionInfo user, RoleType roleType)
		{
			return new WorkflowInformation
			{
				WorkflowId = workflowId,
				Name = workflows[workflowId],
				TaskCount = VisibleTasks(user, roleType).Count(t => t.Item.WorkflowId == workflowId)
			};
		}

		/// <summary>Hands an event to every subscriber; one whose channel is gone is dropped.</summary>
		public void Publish(EventData eventData)
		{
			KeyValuePair<Guid, IEventBrokerCallback>[] targets;
			lock (sync)
				targets = subscribers.ToArray();
			foreach (var target in targets)
			{
				try
				{
					target.Value.OnEvent(eventData);
				}
				catch (Exception)
				{
					lock (sync)
						subscribers.Remove(target.Key);
				}
			}
		}

		#endregion

		#region IBpwTaskListService

		public UserSessionInfo GetUserSessionInfo(string loginToken, RoleType roleType)
		{
			lock (sync)
			{
				var user = UserOf(loginToken);
				return new UserSessionInfo { UserId = user.UserId, UserName = user.UserName, RoleType = roleType };
			}
		}

		public List<WorkflowInformation> GetActiveWorkflows(string loginToken, RoleType roleType)
		{
			lock (sync)
			{
				var user = UserOf(loginToken);
				return VisibleTasks(user, roleType).Select(t => t.Item.WorkflowId).Distinct()
					.Select(id => InfoOf(id, user, roleType)).ToList();
			}
		}

		public WorkflowInformation GetWorkflowInformation(string loginToken, RoleType roleType, string workflowId)
		{
			lock (sync)
			{
				var user = UserOf(loginToken);
				Guid id;
				if (!Guid.TryParse(workflowId, out id) || !workflows.ContainsKey(id))
					throw Fault(ExceptionTypeEnum.DwWorkflowServer, "Workflow " + workflowId + " does not exist.");
				return InfoOf(id, user, roleType);
			}
		}

		public int GetLockTimeOut()
		{
			return LockTimeOut;
		}

		public TaskListPage GetTasks(string loginToken, Guid workflowId, RoleType roleType, ListInfo listInfo)
		{
			lock (sync)
			{
				var user = UserOf(loginToken);
				var all = VisibleTasks(user, roleType).Where(t => t.Item.WorkflowId == workflowId)
					.OrderBy(t => t.Item.ReceivedOn).Select(t => t.Item).ToList();
				var page = all;
				if (listInfo != null && listInfo.PageSize > 0)
					page = all.Skip(listInfo.PageIndex * listInfo.PageSize).Take(listInfo.PageSize).ToList();
				return new TaskListPage { Tasks = page, TotalCount = all.Count };
			}
		}

		public TaskListItem GetSingleTask(string loginToken, Guid workflowID, RoleType roleType, Guid taskId)
		{
			lock (sync)
			{
				var user = UserOf(loginToken);
				return VisibleTasks(user, roleType).Where(t => t.Item.WorkflowId == workflowID && t.Item.TaskId == taskId)
					.Select(t => t.Item).FirstOrDefault();
			}
		}

		public TaskListItem GetSingleTaskFromInstanceId(string loginToken, Guid workflowID, RoleType roleType, Guid instanceId)
		{
			lock (sync)
			{
				var user = UserOf(loginToken);
				return VisibleTasks(user, roleType).Where(t => t.Item.WorkflowId == workflowID && t.Item.InstanceId == instanceId)
					.Select(t => t.Item).FirstOrDefault();
			}
		}

		public CompositeTaskData GetTaskData(string loginToken, Guid taskId)
		{
			lock (sync)
			{
				UserOf(loginToken);
				return new CompositeTaskData { TaskData = TaskOf(taskId).Data };
			}
		}

		public TaskData GetStampSettings(string loginToken, Guid taskId)
		{
			lock (sync)
			{
				UserOf(loginToken);
				var data = TaskOf(taskId).Data;
				return new TaskData { StampSettings = data.StampSettings, ActivityDescription = data.ActivityDescription };
			}
		}

		/// <summary>
		/// Takes the decision on the task: the decision must be one of the task's, every mandatory field
		/// needs a value, and a task locked by another user can't be confirmed. The task then leaves the list.
		/// </summary>
		public void Confirm(string loginToken, ConfirmDecision decision, ActivityType activityType, bool perfomFieldNormalisation = true)
		{
			EventData done;
			lock (sync)
			{
				var user = UserOf(loginToken);
				var task = TaskOf(decision.TaskId);
				if (IsLockedByOther(task, user))
					throw Fault(ExceptionTypeEnum.TaskLocked, "The task is locked by " + task.Item.LockedBy + ".");
				var defined = task.Data.Decisions.FirstOrDefault(d => d.DecisionId == decision.DecisionId);
				if (defined == null)
					throw Fault(ExceptionTypeEnum.DwWorkflowServer, "The decision is not one of the task's decisions.");
				var given = decision.Fields ?? new List<Field>();
				foreach (var field in (defined.Fields ?? new List<Field>()).Where(f => f.IsMandatory))
				{
					var value = given.FirstOrDefault(f => f.Label == field.Label);
					if (value == null || value.Value == null || (value.Value is string && ((string)value.Value).Trim().Length == 0))
						throw Fault(ExceptionTypeEnum.AssignmentValueToFieldFailed, "The field " + field.Label + " needs a value.");
				}
				if (perfomFieldNormalisation)
					foreach (var field in given.Where(f => f.Value is string))
						field.Value = ((string)field.Value).Trim();

				tasks.Remove(decision.TaskId);
				var instance = instances[task.Item.InstanceId];
				AddStep(instance, task.Item.TaskId, task.Item.ActivityName, user.UserName, defined.DecisionLabel,
					given.Cast<BaseField>().ToList());
				done = new EventData { EventType = EventTypes.TaskConfirmed, InstanceId = instance.InstanceId, ActionId = task.Item.TaskId, UserId = user.UserId };
			}
			Publish(done);
		}

		public ProtoStamp ProcessStamp(string loginToken, ConfirmDecision confirmDecision)
		{
			lock (sync)
			{
				UserOf(loginToken);
				var task = TaskOf(confirmDecision.TaskId);
				var defined = task.Data.Decisions.FirstOrDefault(d => d.DecisionId == confirmDecision.DecisionId);
				if (defined == null)
					throw Fault(ExceptionTypeEnum.DwWorkflowServer, "The decision is not one of the task's decisions.");
				confirmDecision.IsStamp = true;
				confirmDecision.TransactionId = Guid.NewGuid();
				pendingStamps[confirmDecision.TransactionId] = confirmDecision;
				return new ProtoStamp { TransactionId = confirmDecision.TransactionId, DecisionLabel = defined.DecisionLabel, Fields = confirmDecision.Fields };
			}
		}

		public void CommitStamp(string loginToken, Guid transactionId)
		{
			ConfirmDecision decision;
			lock (sync)
			{
				UserOf(loginToken);
				if (!pendingStamps.TryGetValue(transactionId, out decision))
					throw Fault(ExceptionTypeEnum.DwWorkflowServer, "No stamp transaction " + transactionId + ".");
				pendingStamps.Remove(transactionId);
			}
			Confirm(loginToken, decision, ActivityType.General);
		}

		public void RollbackStamp(string loginToken, Guid transactionId)
		{
			lock (sync)
			{
				UserOf(loginToken);
				pendingStamps.Remove(transactionId);
			}
		}

		/// <summary>Renews the caller's lock on the task.</summary>
		public void Refresh(string loginToken, Guid taskId)
		{
			lock (sync)
			{
				var user = UserOf(loginToken);
				var task = TaskOf(taskId);
				if (task.Item.LockedBy == user.UserName)
					task.LockedAt = DateTime.UtcNow;
			}
		}

		public void MarkAsRead(string loginToken, Guid taksId, bool isRead)
		{
			lock (sync)
			{
				UserOf(loginToken);
				TaskOf(taksId).Item.IsRead = isRead;
			}
		}

		public void StopWorkflow(string loginToken, List<Guid> instanceId)
		{
			var stopped = new List<EventData>();
			lock (sync)
			{
				var user = UserOf(loginToken);
				foreach (var id in instanceId.Where(instances.ContainsKey))
				{
					foreach (var task in tasks.Values.Where(t => t.Item.InstanceId == id).ToList())
						tasks.Remove(task.Item.TaskId);
					AddStep(instances[id], Guid.Empty, null, user.UserName, "Stopped", null);
					stopped.Add(new EventData { EventType = EventTypes.WorkflowStopped, InstanceId = id, UserId = user.UserId });
				}
			}
			stopped.ForEach(Publish);
		}

		public void Reassign(string loginToken, Guid taskId, RoleType roleType, ReassignData reassignData)
		{
			EventData reassigned;
			lock (sync)
			{
				var user = UserOf(loginToken);
				var task = TaskOf(taskId);
				if (reassignData.NextAssigned == null || reassignData.NextAssigned.Count == 0)
					throw Fault(ExceptionTypeEnum.DwWorkflowServer, "Nobody to reassign the task to.");
				task.Item.AssignedTo = string.Join(", ", reassignData.NextAssigned);
				task.Item.LockedBy = null;
				task.Item.IsRead = false;
				AddStep(instances[task.Item.InstanceId], taskId, task.Item.ActivityName, user.UserName, "Reassigned",
					new List<BaseField> { new BaseField { Label = "ReassignedTo", Value = task.Item.AssignedTo, DataType = reassignData.ReassignTo } });
				reassigned = new EventData { EventType = EventTypes.TaskReassigned, InstanceId = task.Item.InstanceId, ActionId = taskId, UserId = user.UserId };
			}
			Publish(reassigned);
		}

		public List<DocumentWorkflowMetadata> GetDocumentHistoryWorkflowsMetadata(string loginToken, Guid fileCabinetId, int dvVerID)
		{
			lock (sync)
			{
				UserOf(loginToken);
				return instances.Values.Where(i => i.FileCabinetId == fileCabinetId && i.DocId == dvVerID)
					.Select(i => new DocumentWorkflowMetadata { InstanceId = i.InstanceId, WorkflowName = workflows[i.WorkflowId], WorkflowVersion = "1" })
					.ToList();
			}
		}

		public List<DocumentWorkflowHistoryStep> GetDocumentWorkflowHistory(string loginToken, Guid instanceId)
		{
			lock (sync)
			{
				UserOf(loginToken);
				InstanceEntry instance;
				if (!instances.TryGetValue(instanceId, out instance))
					throw Fault(ExceptionTypeEnum.DwWorkflowServer, "Instance " + instanceId + " does not exist.");
				return instance.History.ToList();
			}
		}

		/// <summary>
		/// Locks (or unlocks) the task for the caller and returns who holds the lock afterwards; a task
		/// locked by another user within the lock time-out keeps that user's lock.
		/// </summary>
		public string LockTask(string loginToken, Guid taskId, bool applyLock)
		{
			lock (sync)
			{
				var user = UserOf(loginToken);
				var task = TaskOf(taskId);
				if (IsLockedByOther(task, user))
					return task.Item.LockedBy;
				task.Item.LockedBy = applyLock ? user.UserName : null;
				task.LockedAt = DateTime.UtcNow;
				return task.Item.LockedBy ?? string.Empty;
			}
		}

		/// <summary>
		/// Users for user fields, roles for role fields; entries whose name starts with filterText, at most
		/// recordCount of them (-1: all).
		/// </summary>
		public BpwSelectList GetSelectList(string loginToken, DataTypeEnum fieldDataType, Guid filterGuid, Guid selectListGuid,
			int additionalParameter, object filterText, int recordCount = -1)
		{
			lock (sync)
			{
				UserOf(loginToken);
				IEnumerable<SelectListItem> items;
				string name;
				switch (fieldDataType)
				{
					case DataTypeEnum.User:
					case DataTypeEnum.SingleUser:
						name = "Users";
						items = users.Values.Select(u => new SelectListItem { Id = u.UserId, Name = u.UserName });
						break;
					default:
						throw Fault(ExceptionTypeEnum.DwWorkflowServer, "No select list for " + fieldDataType + ".");
				}
				var filter = Convert.ToString(filterText);
				if (!string.IsNullOrEmpty(filter))
					items = items.Where(i => i.Name.StartsWith(filter, StringComparison.OrdinalIgnoreCase));
				items = items.OrderBy(i => i.Name);
				if (recordCount >= 0)
					items = items.Take(recordCount);
				return new BpwSelectList { Id = selectListGuid, Name = name, Items = items.ToList() };
			}
		}

		public AssignToEntities GetAssignToEntities(string loginToken)
		{
			lock (sync)
			{
				UserOf(loginToken);
				var everybody = new BpwSelectList
				{
					Id = Guid.Empty,
					Name = "Users",
					Items = users.Values.OrderBy(u => u.UserName).Select(u => new SelectListItem { Id = u.UserId, Name = u.UserName }).ToList()
				};
				return new AssignToEntities { Groups = new List<BpwSelectList> { everybody }, Roles = new BpwSelectList { Name = "Roles", Items = new List<SelectListItem>() }, SubstitutionLists = new List<BpwSelectList>() };
			}
		}

		public string CreateIntegrationViewerUrl(Guid fileCabinetID, int docId, string loginToken)
		{
			lock (sync)
				UserOf(loginToken);
			return string.Format("{0}?fc={1}&did={2}&lt={3}", ViewerBaseUrl, fileCabinetID, docId, Uri.EscapeDataString(loginToken));
		}

		/// <summary>Resumes the workflow's suspended instances under the credentials of the second token.</summary>
		public void ResumeWorkflow(string loginToken, Guid workflowId, string credentialsLoginToken)
		{
			lock (sync)
			{
				UserOf(loginToken);
				UserOf(credentialsLoginToken);
				if (!workflows.ContainsKey(workflowId))
					throw Fault(ExceptionTypeEnum.DwWorkflowServer, "Workflow " + workflowId + " does not exist.");
				resumedWorkflows.Add(workflowId);
			}
		}

		#endregion

		#region IBpwNotificationService

		/// <summary>Records a document stored for a task; false when no such task waits for it.</summary>
		public bool OnNewDocument(Guid fileCabinetId, string metadata, Guid taskIdentifier)
		{
			lock (sync)
			{
				if (!tasks.ContainsKey(taskIdentifier))
					return false;
				receivedDocuments.Add(new ReceivedDocument { FileCabinetId = fileCabinetId, Metadata = metadata, TaskIdentifier = taskIdentifier });
				return true;
			}
		}

		#endregion

		#region IEventBroker

		public void Subscribe(Guid subscrId)
		{
			var callback = OperationContext.Current.GetCallbackChannel<IEventBrokerCallback>();
			lock (sync)
				subscribers[subscrId] = callback;
		}

		public int SubscriberCount
		{
			get { lock (sync) return subscribers.Count; }
		}

		#endregion
	}
}
