// Stand-in for the maker's business-process-workflow server program: runs the stand-in services on
// 127.0.0.1 with the ports and the first user and workflow task from App.config, until Enter is pressed.
using System;
using System.Collections.Generic;
using System.Configuration;
using RalviVik.Bpw.DataContracts.TaskList;

namespace RalviVik.Bpw.WorkflowServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			var settings = ConfigurationManager.AppSettings;
			using (var server = new WorkflowServerHost(int.Parse(settings["Port"]), int.Parse(settings["EventBrokerPort"]),
				int.Parse(settings["LockTimeOut"])))
			{
				server.Service.AddUser(settings["LoginToken"], settings["UserName"]);
				var decisions = new List<Decision>
				{
					new Decision { DecisionId = Guid.NewGuid(), DecisionLabel = "Approve", Fields = new List<Field>() },
					new Decision { DecisionId = Guid.NewGuid(), DecisionLabel = "Reject", Fields = new List<Field>() }
				};
				var task = server.Service.CreateTask(Guid.NewGuid(), settings["SampleWorkflow"], "Check", settings["UserName"],
					Guid.NewGuid(), 1, decisions);
				server.Open();
				Console.WriteLine("Task list service:    " + server.TaskListAddress);
				Console.WriteLine("Notification service: " + server.NotificationAddress);
				Console.WriteLine("Event broker:         " + server.EventBrokerAddress);
				Console.WriteLine("Task {0} of workflow {1} given to {2}. Press Enter to stop.", task.TaskId, task.WorkflowId, task.AssignedTo);
				Console.ReadLine();
			}
			return 0;
		}
	}
}
