// Stand-in for RalviVik.Communication.AuthenticationServer.AuthenticationServer of the maker's host framework:
// a plain registry of the servers whose managers register with it (no sign-in, no network).
using System;
using System.Collections.Generic;
using RalviVik.Communication.AuthenticationServer.Management;

namespace RalviVik.Communication.AuthenticationServer
{
	public class AuthenticationServer
	{
		private readonly List<RegisteredServer> servers = new List<RegisteredServer>();

		public IList<RegisteredServer> RegisteredServers
		{
			get { return servers.AsReadOnly(); }
		}

		/// <summary>Records the manager's server under a new id and returns that entry.</summary>
		public RegisteredServer Register(GenericServerManager manager, string webAddress)
		{
			var entry = new RegisteredServer(Guid.NewGuid(), manager, webAddress);
			servers.Add(entry);
			return entry;
		}
	}

	public class RegisteredServer
	{
		public RegisteredServer(Guid id, GenericServerManager manager, string webAddress)
		{
			Id = id;
			Manager = manager;
			WebAddress = webAddress;
		}

		public Guid Id { get; private set; }
		public GenericServerManager Manager { get; private set; }
		public string WebAddress { get; private set; }
	}
}
