// Stand-in for the maker's settings, design and platform servers as a program: runs them on 127.0.0.1 with
// the ports, version, account (a workflow designer), file cabinet and first workflow from App.config, until
// Enter is pressed.
using System;
using System.Configuration;
using RalviVik.WAFServices.DataContracts.FileCabinet;
using static RalviVik.WAFServices.DataContracts.Common.DWFunctionalRights;

namespace RalviVik.WAFServices.StandIn
{
	public static class Program
	{
		public static int Main()
		{
			var settings = ConfigurationManager.AppSettings;
			using (var server = new StandInServer(int.Parse(settings["SettingsPort"]), int.Parse(settings["PlatformPort"]), settings["ServerVersion"]))
			{
				var user = server.Settings.AddAccount(settings["UserName"], settings["Password"], settings["Organization"]);
				server.Settings.Organization.Grant(user, WFA_WorkflowDesigner);
				server.Settings.Organization.FileCabinets.Add(new FileCabinetDefinition
				{
					Guid = Guid.NewGuid(),
					Header = { Name = settings["FileCabinet"] }
				});
				var workflow = server.Platform.AddWorkflow(settings["SampleWorkflow"]);
				workflow.Controllers.Add(settings["UserName"]);
				workflow.HasCredentialActivities = true;
				workflow.Tasks.Add(new PlatformRestService.TaskEntry { DocId = 1, AssignedTo = settings["UserName"] });
				server.Settings.AddWorkflowName(settings["SampleWorkflow"]);
				server.Open();
				Console.WriteLine("Settings service: " + server.SettingsServiceUrl);
				Console.WriteLine("Platform:         " + server.Platform.BaseAddress);
				Console.WriteLine("Press Enter to stop.");
				Console.ReadLine();
			}
			return 0;
		}
	}
}
