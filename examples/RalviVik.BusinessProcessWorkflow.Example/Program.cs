using System;
using System.Collections.Generic;
using RalviVik.BusinessProcessWorkflow.Common;
using RalviVik.Communication.AuthenticationServer;
using RalviVik.Communication.AuthenticationServer.Management.Managers;
using RalviVik.Communication.Client;
using RalviVik.Communication.Server;
using RalviVik.FileCabinet.Settings;

namespace RalviVik.BusinessProcessWorkflow.Example
{
	/// <summary>
	/// Registers the workflow server's manager with an authentication server, opens a handler for a client
	/// session, finds the server's web address and maps the file cabinet field types to .NET types.
	/// </summary>
	internal static class Program
	{
		private static void Main(string[] args)
		{
			string webAddress = args.Length > 0 ? args[0] : "http://127.0.0.1:8735/bpw/";
			var authenticationServer = new AuthenticationServer();
			var manager = new BusinessProcessWorkflowServerManager(authenticationServer);
			var registered = manager.Register(webAddress);
			Console.WriteLine("Registered {0} ({1}, {2}) as {3}", manager.AppId, manager.ServerTypeID, manager.Uri, registered.Id);

			var handler = manager.CreateHandler(new ClientSession(Environment.UserName));
			Console.WriteLine("Handler {0} for {1}", handler.GetType().Name, handler.Session.UserName);

			var addresses = new BPWAddressManager(new Client(authenticationServer), new List<Guid> { registered.Id });
			Console.WriteLine("Web address: " + string.Join(", ", addresses.GetWebAddresses()));

			foreach (RalviVikType type in new[] { RalviVikType.SINGLELINE, RalviVikType.LONGTEXT, RalviVikType.INT, RalviVikType.DATE, RalviVikType.MULTIKEYWORD })
				Console.WriteLine("{0} -> {1}", type, DWToDotNetMarshal.MapDWTypeToDotNetType(type));
		}
	}
}
