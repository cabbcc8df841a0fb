// Stand-in for the maker's workflow design service: keeps workflow definitions, their versions, permissions
// and running instances in memory; stores, publishes and deletes workflows as the designer asks, and reads
// select list values and external database tables from the organization's data.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using RalviVik.WAFServices.DataContracts.BpwDesignService;

namespace RalviVik.WAFServices.StandIn
{
	public partial class SettingsService
	{
		private class RunningInstance
		{
			public Guid WorkflowId;
			public Guid VersionId;
			public Guid FileCabinetId;
			public Instance Instance;
		}

		private readonly List<WorkflowDefinition> workflows = new List<WorkflowDefinition>();
		private readonly List<WorkflowVersion> versions = new List<WorkflowVersion>();
		private readonly Dictionary<Guid, WorkflowPermissions> permissions = new Dictionary<Guid, WorkflowPermissions>();
		private readonly List<RunningInstance> instances = new List<RunningInstance>();

		/// <summary>Starts an instance of a stored version, on a document of the workflow's file cabinet.</summary>
		public Instance StartInstance(Guid versionId, int docId)
		{
			lock (sync)
			{
				var version = VersionOf(versionId);
				var workflow = WorkflowOf(version.WorkflowId);
				var instance = new Instance { InstanceId = Guid.NewGuid(), Version = version.Version, DocId = docId, StartDate = DateTime.UtcNow };
				instances.Add(new RunningInstance
				{
					WorkflowId = workflow.Id,
					VersionId = version.Id,
					FileCabinetId = workflow.FileCabinet != null ? workflow.FileCabinet.ID : Guid.Empty,
					Instance = instance
				});
				return instance;
			}
		}

		private WorkflowDefinition WorkflowOf(Guid workflowId)
		{
			var workflow = workflows.FirstOrDefault(w => w.Id == workflowId);
			if (workflow == null)
				throw new FaultException("No workflow " + workflowId + ".");
			return workflow;
		}

		private WorkflowVersion VersionOf(Guid versionId)
		{
			var version = versions.FirstOrDefault(v => v.Id == versionId);
			if (version == null)
				throw new FaultException("No workflow version " + versionId + ".");
			return version;
		}

		private bool NameTaken(string name)
		{
			return workflowNames.Contains(name, StringComparer.OrdinalIgnoreCase)
				|| workflows.Any(w => string.Equals(w.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		public bool WorkflowNameExists(ClientServiceSession session, string name)
		{
			lock (sync)
			{
				Check(session);
				return NameTaken(name);
			}
		}

		public string GetDefaultWorkflowName(ClientServiceSession session, string defaultName)
		{
			lock (sync)
			{
				Check(session);
				var name = defaultName;
				for (int number = 1; NameTaken(name); number++)
					name = defaultName + " " + number;
				return name;
			}
		}

		public List<WorkflowDefinition> GetWorkflowDefinitions(ClientServiceSession session)
		{
			lock (sync)
			{
				Check(session);
				foreach (var workflow in workflows)
					workflow.WorkflowVersions = versions.Where(v => v.WorkflowId == workflow.Id).OrderBy(v => v.Version).ToList();
				return workflows.ToList();
			}
		}

		public WorkflowDefinition UpdateWorkflowDefinition(ClientServiceSession session, WorkflowDefinition workflow)
		{
			lock (sync)
			{
				var user = Check(session);
				var now = DateTime.UtcNow;
				if (workflow.Id == Guid.Empty)
				{
					workflow.Id = Guid.NewGuid();
					workflow.CreateDate = now;
					workflow.CreateUserId = user.UserGuid;
				}
				workflow.ModifyDate = now;
				workflow.ModifyUserId = user.UserGuid;
				workflows.RemoveAll(w => w.Id == workflow.Id);
				workflows.Add(workflow);
				return workflow;
			}
		}

		public void DeleteWorkflow(ClientServiceSession session, Guid workflowId)
		{
			lock (sync)
			{
				Check(session);
				WorkflowOf(workflowId);
				workflows.RemoveAll(w => w.Id == workflowId);
				versions.RemoveAll(v => v.WorkflowId == workflowId);
				permissions.Remove(workflowId);
				instances.RemoveAll(i => i.WorkflowId == workflowId);
			}
		}

		public WorkflowVersion[] GetWorkflowVersionsById(ClientServiceSession session, Guid workflowId)
		{
			lock (sync)
			{
				Check(session);
				return versions.Where(v => v.WorkflowId == workflowId).OrderBy(v => v.Version).ToArray();
			}
		}

		public WorkflowVersion UpdateWorkflowVersion(ClientServiceSession session, WorkflowVersion version)
		{
			lock (sync)
			{
				var user = Check(session);
				var workflow = WorkflowOf(version.WorkflowId);
				var now = DateTime.UtcNow;
				if (version.Id == Guid.Empty)
				{
					version.Id = Guid.NewGuid();
					version.CreateDate = now;
					version.CreateUserId = user.UserGuid;
				}
				version.ModifyDate = now;
				versions.RemoveAll(v => v.Id == version.Id);
				versions.Add(version);
				workflow.CurrentWorkflowVersion = versions.Where(v => v.WorkflowId == workflow.Id).Max(v => v.Version);
				return version;
			}
		}

		public void UpdateWorkflowAccessInfo(ClientServiceSession session, WorkflowVersion version)
		{
			lock (sync)
			{
				var user = Check(session);
				var stored = VersionOf(version.Id);
				stored.AccessDate = DateTime.UtcNow;
				stored.AccessUserId = user.UserGuid;
			}
		}

		/// <summary>Makes the stored version the workflow's one published version.</summary>
		public DateTime PublishWorkflow(ClientServiceSession session, WorkflowVersion version, Guid workflowId)
		{
			lock (sync)
			{
				Check(session);
				var workflow = WorkflowOf(workflowId);
				var stored = VersionOf(version.Id);
				if (stored.WorkflowId != workflowId)
					throw new FaultException("The version is not one of workflow " + workflowId + ".");
				foreach (var other in versions.Where(v => v.WorkflowId == workflowId))
				{
					other.Published = false;
					other.PublishedVersion = 0;
				}
				stored.Published = true;
				stored.PublishedVersion = stored.Version;
				stored.PublishDate = DateTime.UtcNow;
				stored.PublishUserId = version.PublishUserId;
				workflow.PublishedVersionId = stored.Id;
				workflow.PublishedVersion = stored.Version.ToString();
				return stored.PublishDate;
			}
		}

		public void UnpublishWorkflow(ClientServiceSession session, Guid workflowId)
		{
			lock (sync)
			{
				Check(session);
				var workflow = WorkflowOf(workflowId);
				foreach (var version in versions.Where(v => v.WorkflowId == workflowId))
				{
					version.Published = false;
					version.PublishedVersion = 0;
				}
				workflow.PublishedVersionId = Guid.Empty;
				workflow.PublishedVersion = string.Empty;
			}
		}

		/// <summary>The stored permissions; a workflow without any has empty designer and controller lists.</summary>
		public WorkflowPermissions GetPermissions(ClientServiceSession session, Guid workflowId)
		{
			lock (sync)
			{
				Check(session);
				WorkflowPermissions stored;
				if (permissions.TryGetValue(workflowId, out stored))
					return stored;
				return new WorkflowPermissions
				{
					WorkflowId = workflowId,
					WFDesigners = new List<RalviVikPrincipal>(),
					WFControllers = new List<RalviVikPrincipal>()
				};
			}
		}

		public void SavePermissions(ClientServiceSession session, WorkflowPermissions workflowPermissions)
		{
			lock (sync)
			{
				Check(session);
				WorkflowOf(workflowPermissions.WorkflowId);
				permissions[workflowPermissions.WorkflowId] = workflowPermissions;
			}
		}

		private IEnumerable<RunningInstance> RunningOf(Guid workflowId, Guid fileCabinetId)
		{
			return instances.Where(i => i.WorkflowId == workflowId && i.FileCabinetId == fileCabinetId);
		}

		/// <summary>The running instances of the workflow on documents of the file cabinet.</summary>
		public Instance[] GetWorkflowActiveInstances(ClientServiceSession session, Guid workflowId, Guid fileCabinetId)
		{
			lock (sync)
			{
				Check(session);
				return RunningOf(workflowId, fileCabinetId).Select(i => i.Instance).ToArray();
			}
		}

		public int GetWorkflowActiveInstancesCount(ClientServiceSession session, Guid workflowId, Guid fileCabinetId)
		{
			lock (sync)
			{
				Check(session);
				return RunningOf(workflowId, fileCabinetId).Count();
			}
		}

		public WfVersionActiveInstances[] GetWfVersionsActiveInstances(ClientServiceSession session, Guid[] versionIds)
		{
			lock (sync)
			{
				Check(session);
				return versionIds.Select(id => new WfVersionActiveInstances
				{
					WfVersionId = id,
					ActiveInstancesCount = instances.Count(i => i.VersionId == id)
				}).ToArray();
			}
		}

		/// <summary>The values of a select list; a recordCount of 0 or more keeps only that many.</summary>
		public List<string> GetSelectListData(ClientServiceSession session, Guid selectListGuid, DataTypeEnum dataType, int additionalParameter, int recordCount)
		{
			lock (sync)
			{
				Check(session);
				var list = Organization.SelectLists.FirstOrDefault(l => l.Key.Guid == selectListGuid);
				if (list.Key == null)
					throw new FaultException("No select list " + selectListGuid + ".");
				return recordCount > -1 ? list.Value.Take(recordCount).ToList() : list.Value.ToList();
			}
		}

		private Dictionary<string, List<DataField>> TablesOf(Guid connectionGuid)
		{
			var connection = Organization.DatabaseConnections.FirstOrDefault(c => c.Key.Guid == connectionGuid);
			if (connection.Key == null)
				throw new FaultException("No database connection " + connectionGuid + ".");
			return connection.Value;
		}

		public List<string> GetDBConnectionTableNames(ClientServiceSession session, Guid connectionGuid)
		{
			lock (sync)
			{
				Check(session);
				return TablesOf(connectionGuid).Keys.OrderBy(t => t).ToList();
			}
		}

		public List<DataField> GetDBConnectionTableColumnNames(ClientServiceSession session, Guid connectionGuid, string tableName)
		{
			lock (sync)
			{
				Check(session);
				List<DataField> columns;
				if (!TablesOf(connectionGuid).TryGetValue(tableName, out columns))
					throw new FaultException("No table " + tableName + ".");
				return columns;
			}
		}
	}
}
