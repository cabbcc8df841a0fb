using System;
using System.Linq;
using RalviVik.BPW.Infrastructure.Common;
using RalviVik.Bpw.DataContracts.Enums;
using RalviVik.Platform.Bpw.Schemas;

namespace RalviVik.WorkflowManager.Infrastructure.Caller
{
	/// <summary>
	/// Logs in with BpwClientSession (settings service URL, organization, user, password) and, as the
	/// designer shows an instance in the web client, prints the viewer URL of the user's task of the given
	/// instance. Prints "error: ..." and returns 1 when the login fails.
	/// </summary>
	internal static class Program
	{
		private static int Main(string[] args)
		{
			try
			{
				var session = new BpwClientSession(AuthenticationMethod.AuthDb, args[1], args[2], args[3], args[0]);
				Console.WriteLine("organization: " + session.Organization.Guid);
				Console.WriteLine("token: " + session.LoginToken);
				var service = session.PlatformBpwService;
				Console.WriteLine("platform: " + (service != null));
				if (service != null && args.Length > 5)
				{
					var workflow = service.GetWorkflowsFromCommonUserWorkflowsRelation().Workflow.First(w => w.Id == args[4]);
					var task = workflow.GetTasksFromTasksRelation().Task.First(t => t.InstanceId == args[5]);
					var document = task.PostToDocumentRightsRelationForBpwDocument(new StringParameter { Parameter = workflow.FileCabinetId });
					Console.WriteLine("viewer: " + document.GetStringParameterFromUrlIntegrationRelation().Parameter);
				}
				return 0;
			}
			catch (Exception ex)
			{
				Console.WriteLine("error: " + ex.GetType().Name + ": " + ex.Message);
				Console.WriteLine("wrong_version: " + ex.Data.Contains(BpwClientSession.WrongVersionException));
				return 1;
			}
		}
	}
}
