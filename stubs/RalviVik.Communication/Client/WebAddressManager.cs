// Stand-in for RalviVik.Communication.Client (Client, WebAddressManager) of the maker's host framework: a
// client's view of the registered servers, and the lookup of web addresses among some of them.
using System;
using System.Collections.Generic;
using System.Linq;
using RalviVik.Communication.AuthenticationServer;
using RalviVik.Settings.Licenses;

namespace RalviVik.Communication.Client
{
	public class Client
	{
		public Client(AuthenticationServer.AuthenticationServer server)
		{
			Server = server;
		}

		public AuthenticationServer.AuthenticationServer Server { get; private set; }
	}

	public class WebAddressManager
	{
		private readonly Client client;
		private readonly DWProductTypes productType;
		private readonly List<Guid> servers;

		public WebAddressManager(Client client, DWProductTypes productType, List<Guid> servers)
		{
			this.client = client;
			this.productType = productType;
			this.servers = servers;
		}

		/// <summary>Web addresses of the given servers that are registered under this product type.</summary>
		public List<string> GetWebAddresses()
		{
			return client.Server.RegisteredServers
				.Where(s => s.Manager.ServerTypeID == productType && servers.Contains(s.Id))
				.Select(s => s.WebAddress)
				.ToList();
		}
	}
}
