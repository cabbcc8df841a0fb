using System;
using System.Collections.Generic;
using RalviVik.BusinessProcessWorkflow.Common;
using RalviVik.BusinessProcessWorkflow.Server;
using RalviVik.Communication.AuthenticationServer;
using RalviVik.Communication.AuthenticationServer.Management.Managers;
using RalviVik.Communication.Client;
using RalviVik.Communication.Server;
using RalviVik.FileCabinet.Settings;
using RalviVik.Settings.Licenses;
using RalviVik.Settings.Servers.BusinessProcessWorkflow;
using Xunit;

namespace RalviVik.BusinessProcessWorkflow.Tests
{
	public class BusinessProcessWorkflowTests
	{
		[Fact]
		public void ManagerRegistersTheWorkflowServerAndCreatesItsHandler()
		{
			var authenticationServer = new AuthenticationServer();
			var manager = new BusinessProcessWorkflowServerManager(authenticationServer);

			// Register adds the entry to the authentication server's list; after one call there is
			// exactly one.
			var entry = manager.Register("http://127.0.0.1:1/bpw/");

			Assert.Same(entry, Assert.Single(authenticationServer.RegisteredServers));
			Assert.Equal(DWProductTypes.BusinessProcessWorkflow, entry.Manager.ServerTypeID);
			Assert.Equal(BusinessProcessWorkflowServerHandler.APPID, entry.Manager.AppId);
			Assert.Equal(BusinessProcessWorkflowServerHandler.URI, entry.Manager.Uri);
			var session = new ClientSession("Anna");
			// The handler keeps the very session instance it was created with.
			var handler = Assert.IsType<BusinessProcessWorkflowServerHandler>(manager.CreateHandler(session));
			Assert.Same(session, handler.Session);
			Assert.IsType<BusinessProcessWorkflowSettings>(manager.CreateCentralServerSettings());
		}

		[Fact]
		public void AddressManagerFindsOnlyTheGivenWorkflowServers()
		{
			var authenticationServer = new AuthenticationServer();
			// Two servers registered on one authentication server; the address manager must return
			// only the chosen one and skip the unknown id without failing.
			var chosen = new BusinessProcessWorkflowServerManager(authenticationServer).Register("http://127.0.0.1:1/a/");
			new BusinessProcessWorkflowServerManager(authenticationServer).Register("http://127.0.0.1:1/b/");

			var addresses = new BPWAddressManager(new Client(authenticationServer), new List<Guid> { chosen.Id, Guid.NewGuid() });

			Assert.Equal(new[] { "http://127.0.0.1:1/a/" }, addresses.GetWebAddresses());
		}

		[Fact]
		public void FieldTypesMapToDotNetTypes()
		{
			// Decimal maps to null, not typeof(decimal); the object overload casts its argument,
			// so a string throws InvalidCastException.
			Assert.Equal(typeof(DateTime), DWToDotNetMarshal.MapDWTypeToDotNetType(RalviVikType.DATE));
			Assert.Equal(typeof(int), DWToDotNetMarshal.MapDWTypeToDotNetType(RalviVikType.INT));
			Assert.Equal(typeof(string), DWToDotNetMarshal.MapDWTypeToDotNetType(RalviVikType.LONGTEXT));
			Assert.Equal(typeof(string), DWToDotNetMarshal.MapDWTypeToDotNetType(RalviVikType.SINGLELINE));
			Assert.Equal(typeof(string[]), DWToDotNetMarshal.MapDWTypeToDotNetType((object)RalviVikType.MULTIKEYWORD));
			Assert.Null(DWToDotNetMarshal.MapDWTypeToDotNetType(RalviVikType.Decimal));
			Assert.Throws<InvalidCastException>(() => DWToDotNetMarshal.MapDWTypeToDotNetType((object)"DATE"));
		}
	}
}
