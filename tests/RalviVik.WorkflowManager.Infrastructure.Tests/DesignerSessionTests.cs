using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.ServiceModel;
using RalviVik.Platform.ServerClient;
using RalviVik.Settings.Licenses;
using RalviVik.WAFServices;
using RalviVik.WAFServices.Exceptions;
using RalviVik.BPW.Infrastructure.Common;
using RalviVik.Bpw.DataContracts.Enums;
using RalviVik.Platform.Bpw.Schemas;
using RalviVik.WAFServices.StandIn;
using Xunit;

namespace RalviVik.WorkflowManager.Infrastructure.Tests
{
	/// <summary>The designer's login session and the platform REST graph against the stand-in servers.</summary>
	public sealed class DesignerSessionTests : IDisposable
	{
		private readonly StandInServer server;
		private readonly PlatformRestService.WorkflowEntry invoices;

		private static int FreePort()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		public DesignerSessionTests()
		{
			// The web connection names the platform under another host name; the session moves it
			// onto the settings service's host.
			server = new StandInServer(FreePort(), FreePort(), typeof(BpwClientSession).Assembly.GetName().Version.ToString(), "localhost");
			server.Settings.AddAccount("anna", "secret", "Example Ltd");
			invoices = server.Platform.AddWorkflow("Invoices");
			invoices.Controllers.Add("anna");
			invoices.HasCredentialActivities = true;
			invoices.Tasks.Add(new PlatformRestService.TaskEntry { DocId = 7, AssignedTo = "anna" });
			invoices.Tasks.Add(new PlatformRestService.TaskEntry { DocId = 8, AssignedTo = "ben" });
			server.Open();
		}

		public void Dispose()
		{
			server.Dispose();
		}

		private BpwClientSession Login(string password = "secret")
		{
			return new BpwClientSession(AuthenticationMethod.AuthDb, "Example Ltd", "anna", password, server.SettingsServiceUrl);
		}

		/// <summary>
		/// The platform service as BpwClientSession builds it: the web connection's platform address moved
		/// onto the settings service's host, opened with a relogin token.
		/// </summary>
		private BpwService PlatformService()
		{
			var token = server.Settings.CreateLoginToken(server.Settings.Login("anna", "secret", "Example Ltd"), new TokenDetails { Usage = TokenType.ReLogin });
			var platform = Hellper.ChangeHostUri(new Uri(server.Settings.PlatformUrl), new Uri(server.SettingsServiceUrl));
			var connection = ServiceConnection.Create(platform, token, DWProductTypes.Platform, new HttpClientHandler(), new ProductInfoHeaderValue("Tests", "1.0"));
			return connection.GetXml<BpwService>(connection.Organizations[0].Links.First(l => l.rel == "bpwService").href);
		}

		/// <summary>
		/// Runs the caller program, which logs in with BpwClientSession under its own App.config, as the
		/// designer does (the session needs the program's entry assembly and configuration).
		/// </summary>
		private static string[] RunCaller(params string[] args)
		{
			var exe = Path.Combine(Path.GetDirectoryName(new Uri(typeof(DesignerSessionTests).Assembly.CodeBase).LocalPath), "RalviVik.WorkflowManager.Infrastructure.Caller.exe");
			var arguments = string.Join(" ", new[] { exe }.Concat(args).Select(a => "\"" + a + "\""));
			var start = Type.GetType("Mono.Runtime") != null
				? new ProcessStartInfo("mono", arguments)
				: new ProcessStartInfo(exe, string.Join(" ", args.Select(a => "\"" + a + "\"")));
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			start.RedirectStandardError = true;
			using (var process = Process.Start(start))
			{
				var output = process.StandardOutput.ReadToEndAsync();
				var error = process.StandardError.ReadToEndAsync();
				Assert.True(process.WaitForExit(90000), "The caller did not end.");
				Assert.True(error.Result.Length == 0, error.Result);
				return output.Result.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim()).ToArray();
			}
		}

		[Fact]
		public void LoginOpensTheSessionWithARelogTokenAndThePlatformService()
		{
			var anna = invoices.Tasks[0];

			var output = RunCaller(server.SettingsServiceUrl, "Example Ltd", "anna", "secret", invoices.Id.ToString(), anna.InstanceId.ToString());

			Assert.True(output.Any(l => l.StartsWith("token: ")), string.Join(" | ", output));
			var token = output.Single(l => l.StartsWith("token: ")).Substring(7);
			Assert.EndsWith(".ReLogin", token);
			var session = server.Settings.SessionOfToken(token);
			Assert.Equal("anna", session.UserName);
			Assert.Contains("organization: " + session.OrganizationGuid, output);
			Assert.Contains("platform: True", output);
			// The platform was reached on the settings service's host, and the viewer opens the task's document.
			var viewer = new Uri(output.Single(l => l.StartsWith("viewer: ")).Substring(8));
			Assert.Equal("127.0.0.1", viewer.Host);
			Assert.Contains("did=7", viewer.Query);
		}

		[Fact]
		public void BadPasswordAndOtherServerVersionAreRefused()
		{
			// The fault LoginFormViewModel.loginMethod answers with its wrong-login message.
			var refused = Assert.Throws<FaultException<DWLoginException>>(() => Login("wrong"));
			Assert.Equal(LoginFailedReason.WrongUserNameOrPassword, refused.Detail.Reason);
			var session = Login();
			Assert.Equal("anna", server.Settings.SessionOfToken(session.LoginToken).UserName);
			Assert.False(session.BpwDesignServiceClient.WorkflowNameExists(session.ClientServiceSession, "Invoices"));

			server.Settings.ServerVersion = "6.8.0.0";
			var ex = Assert.Throws<Exception>(() => Login());
			Assert.True((bool)ex.Data[BpwClientSession.WrongVersionException]);
			Assert.Contains("6.8.0", ex.Message);
		}

		[Fact]
		public void DesignerStopsInstancesResumesCredentialsAndOpensTheViewer()
		{
			var service = PlatformService();
			var anna = invoices.Tasks[0];
			var ben = invoices.Tasks[1];

			// As the designer shows a task in the web client.
			var workflow = service.GetWorkflowsFromCommonUserWorkflowsRelation().Workflow.Single(w => w.Id == invoices.Id.ToString());
			var task = workflow.GetTasksFromTasksRelation().Task.Single(t => t.DwVerId == anna.DocId);
			Assert.Equal(anna.InstanceId.ToString(), task.InstanceId);
			var document = task.PostToDocumentRightsRelationForBpwDocument(new StringParameter { Parameter = workflow.FileCabinetId });
			var viewer = new Uri(document.GetStringParameterFromUrlIntegrationRelation().Parameter);
			Assert.Equal("127.0.0.1", viewer.Host);
			Assert.Contains("did=7", viewer.Query);

			// As it resumes the credential activities of a workflow with the user's token.
			var designed = service.GetWorkflowsFromDesignerWorkflowsRelation().Workflow.Single();
			var token = server.Settings.CreateLoginToken(server.Settings.Login("anna", "secret", null), new TokenDetails());
			designed.PostToResumeCredentialsRelationForString(new StringParameter { Parameter = token });
			Assert.Equal(new[] { token }, invoices.ResumeCredentials);

			// As it stops instances of a controlled workflow.
			var controlled = service.GetWorkflowsFromControllerWorkflowsRelation().Workflow.Single();
			controlled.PostToStopInstancesRelationForString(new StringList { Strings = new List<string> { ben.InstanceId.ToString() } });
			Assert.Equal(new[] { ben.InstanceId.ToString() }, invoices.StoppedInstances);
			Assert.Equal(new[] { anna }, invoices.Tasks);
		}

		[Fact]
		public void RefusedRequestsReachTheCaller()
		{
			var service = PlatformService();
			var workflow = service.GetWorkflowsFromControllerWorkflowsRelation().Workflow.Single();
			var task = workflow.GetTasksFromTasksRelation().Task.First();

			var otherCabinet = Assert.Throws<AggregateException>(() => task.PostToDocumentRightsRelationForBpwDocument(new StringParameter { Parameter = Guid.NewGuid().ToString() }));
			Assert.IsType<HttpRequestException>(otherCabinet.InnerException);
			Assert.Throws<AggregateException>(() => workflow.PostToStopInstancesRelationForString(new StringList { Strings = new List<string> { Guid.NewGuid().ToString() } }));
			Assert.Equal(2, invoices.Tasks.Count);
			// A relation the server doesn't offer fails before any request.
			Assert.Throws<ArgumentException>(() => workflow.GetFileCabinetFromFileCabinetRelation());
		}
	}
}
