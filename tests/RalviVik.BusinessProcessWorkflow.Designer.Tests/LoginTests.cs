using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using RalviVik.BPW.Infrastructure.Common;
using RalviVik.Bpw.DataContracts.Common;
using RalviVik.Bpw.DataContracts.Enums;
using RalviVik.BusinessProcessWorkflow.Designer;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using RalviVik.WAFServices.DataContracts.FileCabinet;
using RalviVik.WAFServices.DataContracts.Relations;
using RalviVik.WAFServices.DataContracts.UserManagement;
using RalviVik.WAFServices.StandIn;
using Xunit;

namespace RalviVik.BusinessProcessWorkflow.Designer.Tests
{
	/// <summary>
	/// The designer's sign-in: the login form's view model with the last login's values, the login against
	/// the stand-in settings service and the values saved for the next start.
	/// </summary>
	public sealed class LoginTests : IDisposable
	{
		private readonly StandInServer server;
		private readonly string appData;
		private readonly string oldConfigHome;

		/// <summary>
		/// Port 0 lets the system choose a free port, released again for the server to bind.
		/// </summary>
		private static int FreePort()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		public LoginTests()
		{
			server = new StandInServer(FreePort(), FreePort(), typeof(BpwClientSession).Assembly.GetName().Version.ToString());
			server.Settings.AddAccount("anna", "secret", "Example Ltd");
			server.Settings.Organization.FileCabinets.Add(new FileCabinetDefinition { Guid = Guid.NewGuid(), Header = { Name = "Invoices" } });
			server.Open();

			// The user's application data folder (Mono takes it from XDG_CONFIG_HOME).
			appData = Path.Combine(Path.GetTempPath(), "designer-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(appData);
			// Kept so Dispose can restore it; each test gets a fresh folder, so no settings file
			// carries over from one test to the next.
			oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData);
		}

		public void Dispose()
		{
			// Without MONO_IOMAP the file's backslashes stay in its name, beside the folder.
			File.Delete(SettingsFile());
			// Restored only after the delete, since SettingsFile resolves its folder through this
			// variable.
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfigHome);
			server.Dispose();
			Directory.Delete(appData, true);
		}

		/// <summary>The settings file as the login view model names it.</summary>
		private static string SettingsFile()
		{
			// Joined with backslashes as the view model does, not Path.Combine, so the test reads
			// and writes the same path.
			return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\RalviVikWfDesigner\DesignerSettings.xml";
		}

		private static object NewLoginViewModel()
		{
			var type = typeof(Global).Assembly.GetType("RalviVik.BusinessProcessWorkflow.Designer.LoginFormViewModel");
			// true lets Activator use a non-public parameterless constructor.
			return Activator.CreateInstance(type, true);
		}

		private static T Get<T>(object vm, string property)
		{
			return (T)vm.GetType().GetProperty(property).GetValue(vm);
		}

		[Fact]
		public void TheFormStartsWithTheLastLoginAndAGoodLoginSavesItsOrganization()
		{
			// Written before the view model is built, since its constructor reads the last login;
			// IsDwAuthentication true shows up as DO2AUTH.
			var last = new LoginInformtaion(SettingsFile())
			{
				UserName = "anna",
				IsDwAuthentication = true,
				SettingsServiceURL = server.SettingsServiceUrl,
				Organization = "Example Ltd"
			};
			last.SaveWorkflowFile(last.ConvertToXML(), SettingsFile());

			var vm = NewLoginViewModel();
			Assert.Equal("anna", Get<string>(vm, "UserName"));
			Assert.Equal(server.SettingsServiceUrl, Get<string>(vm, "SettingServiceURL"));
			Assert.Equal(AuthenticationMethod.DO2AUTH, Get<AuthenticationMethod>(vm, "SelectedAuthenticationMethod"));

			// loginMethod's steps up to the shell (it takes the password from the form's PasswordBox and shows
			// the shell, which WPF does under Windows only): the session, the organization's data, the saving.
			Global.CurrentSession = new BpwClientSession(Get<AuthenticationMethod>(vm, "SelectedAuthenticationMethod"), Get<string>(vm, "Organization"), Get<string>(vm, "UserName"), "secret", Get<string>(vm, "SettingServiceURL"));
			// Needs Global.CurrentSession set first; it loads the organization's file cabinets.
			Global.SetSystemScopeData();
			Assert.Equal(new[] { "Invoices" }, Global.FileCabinets.Select(f => f.Name));
			Assert.Equal("anna", Global.CurrentUserName);
			// changeSettings is non-public and reached by reflection; it writes the settings file
			// read back below.
			vm.GetType().GetMethod("changeSettings", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vm, null);

			var saved = new LoginInformtaion(SettingsFile());
			// Only the organization just logged into is in the saved list.
			Assert.Equal(new[] { "Example Ltd" }, saved.OrganizationsList);
			Assert.True(saved.IsDwAuthentication);
		}

		[Fact]
		public void AGroupsPickListLeavesOutAUserThatNoLongerExists()
		{
			var group = Guid.NewGuid();
			server.Settings.Organization.Groups.Add(new GroupHeader { Guid = group, Name = "Sales" });
			// The related id belongs to no user, so it plays the user that no longer exists.
			server.Settings.Organization.Relate(group, RelationSettingsType.GroupOrUser, Guid.NewGuid(), RelationSettingsType.BpwFilter);
			Global.CurrentSession = new BpwClientSession(AuthenticationMethod.DO2AUTH, "Example Ltd", "anna", "secret", server.SettingsServiceUrl);

			// GetBpwSelectList is static and non-public, so it is reached by reflection.
			var list = (BpwSelectList)typeof(BpWfServer).GetMethod("GetBpwSelectList", BindingFlags.Static | BindingFlags.NonPublic)
				.Invoke(null, new object[] { "", DataTypeEnum.UsersFromGroup, group, Guid.Empty, 0, -1 });

			Assert.Equal("Users in group: Sales", list.Name);
			Assert.Empty(list.Items);
		}

		[Fact]
		public void LoginValuesGoBackAsTheyWereSavedAndAMissingFileGivesNone()
		{
			// A missing file leaves UserName null and the organization list empty, not null, so
			// Add below works.
			var empty = new LoginInformtaion(SettingsFile());
			Assert.Null(empty.UserName);
			Assert.Empty(empty.OrganizationsList);

			empty.UserName = "ben";
			empty.SettingsServiceURL = "http://127.0.0.1:1/Services/SettingsService.svc";
			empty.Organization = "Other Ltd";
			empty.OrganizationsList.Add("Example Ltd");
			empty.OrganizationsList.Add("Other Ltd");
			empty.SaveWorkflowFile(empty.ConvertToXML(), SettingsFile());

			var read = new LoginInformtaion(SettingsFile());
			Assert.Equal("ben", read.UserName);
			// Never set, IsDwAuthentication comes back false.
			Assert.False(read.IsDwAuthentication);
			Assert.Equal(empty.SettingsServiceURL, read.SettingsServiceURL);
			Assert.Equal("Other Ltd", read.Organization);
			Assert.Equal(new[] { "Example Ltd", "Other Ltd" }, read.OrganizationsList);
		}
	}
}
