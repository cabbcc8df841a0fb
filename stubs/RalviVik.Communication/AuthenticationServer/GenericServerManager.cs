// Stand-in for GenericServerManager of the maker's host framework: the base of a server's plug-in for the
// authentication server, with the members a plug-in overrides and the registration that uses them.
using System;
using RalviVik.Communication.Server;
using RalviVik.Settings.Licenses;

namespace RalviVik.Communication.AuthenticationServer.Management
{
	public abstract class GenericServerManager
	{
		protected GenericServerManager()
		{
		}

		protected GenericServerManager(AuthenticationServer aServer)
		{
			Server = aServer;
		}

		public AuthenticationServer Server { get; private set; }

		public abstract DWProductTypes ServerTypeID { get; }
		public abstract Type ServerType { get; }
		protected abstract Type GetCentralServerSettingsType { get; }
		protected abstract string ServerURI { get; }
		protected abstract string ServerAPPID { get; }

		public string AppId { get { return ServerAPPID; } }
		public string Uri { get { return ServerURI; } }

		/// <summary>Registers this manager's server with the authentication server it was given.</summary>
		public RegisteredServer Register(string webAddress)
		{
			if (Server == null)
				throw new InvalidOperationException("No authentication server to register with.");
			return Server.Register(this, webAddress);
		}

		/// <summary>Creates the server's handler for a client session.</summary>
		public DataServer CreateHandler(ClientSession session)
		{
			return (DataServer)Activator.CreateInstance(ServerType, session);
		}

		/// <summary>Creates an empty settings object of the type the central server keeps for this server.</summary>
		public object CreateCentralServerSettings()
		{
			return Activator.CreateInstance(GetCentralServerSettingsType);
		}
	}
}
