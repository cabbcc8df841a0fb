using System;
using System.Configuration;
using System.ServiceModel;
using System.Threading;
using RalviVik.Bpw.Clients;
using RalviVik.Bpw.DataContracts.Enums;
using RalviVik.Bpw.DataContracts.Events;
using RalviVik.Bpw.DataContracts.Services;
using RalviVik.Bpw.DataContracts.TaskList;
using RalviVik.WAFServices.DataContracts.BpwDesignService;

namespace RalviVik.Bpw.Clients.Example
{
	/// <summary>
	/// Works off the first task of the user's task list: subscribes to the server's events, locks the task,
	/// takes its first decision and prints the instance's history.
	/// </summary>
	internal static class Program
	{
		private class Events : IEventBrokerCallback
		{
			public readonly ManualResetEvent Received = new ManualResetEvent(false);

			public void OnEvent(EventData eventData)
			{
				Console.WriteLine("Event: {0} of instance {1}", eventData.EventType, eventData.InstanceId);
				Received.Set();
			}
		}

		private static int Main()
		{
			string token = ConfigurationManager.AppSettings["LoginToken"];
			var events = new Events();
			var binding = new NetTcpBinding(SecurityMode.None);
			var broker = new EventBrokerProxy(new InstanceContext(events), binding, new EndpointAddress(ConfigurationManager.AppSettings["EventBrokerAddress"]));
			try
			{
				broker.Subscribe();
				var client = new BpwTaskListServiceClient("BasicHttpBinding_IBpwTaskListService");
				Console.WriteLine("User: " + client.GetUserSessionInfo(token, RoleType.CommonUser).UserName);
				foreach (var workflow in client.GetActiveWorkflows(token, RoleType.CommonUser))
				{
					Console.WriteLine("Workflow {0}: {1} task(s)", workflow.Name, workflow.TaskCount);
					var page = client.GetTasks(token, workflow.WorkflowId, RoleType.CommonUser, new ListInfo { PageSize = 10 });
					if (page.Tasks.Count == 0)
						continue;
					var task = page.Tasks[0];
					Console.WriteLine("Task {0} locked by {1}", task.ActivityName, client.LockTask(token, task.TaskId, true));
					var decision = client.GetTaskData(token, task.TaskId).TaskData.Decisions[0];
					client.Confirm(token, new ConfirmDecision { TaskId = task.TaskId, DecisionId = decision.DecisionId }, ActivityType.General);
					foreach (var step in client.GetDocumentWorkflowHistory(token, task.InstanceId))
						Console.WriteLine("  step {0}: {1} {2} by {3}", step.StepNumber, step.ActivityName, step.OperationTitle, step.UserName);
					events.Received.WaitOne(5000);
					break;
				}
				client.Close();
			}
			finally
			{
				// The proxy's own Dispose (a using block would call ClientBase's instead). Under Mono the
				// duplex channel's Close waits about a minute and times out; Dispose then aborts it.
				broker.Dispose();
			}
			return 0;
		}
	}
}
