using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using RalviVik.Bpw.Clients;
using RalviVik.Bpw.WorkflowServer;

namespace RalviVik.Bpw.Clients.Tests
{
	/// <summary>The stand-in workflow server on free ports of 127.0.0.1, and clients of 002 bound to it.</summary>
	public sealed class WorkflowServerFixture : IDisposable
	{
		public WorkflowServerFixture()
		{
			Server = new WorkflowServerHost(FreePort(), FreePort());
			Server.Open();
		}

		public WorkflowServerHost Server { get; private set; }

		/// <summary>
		/// Port 0 lets the system choose a free port; the listener is stopped again so the host can
		/// bind it.
		/// </summary>
		public static int FreePort()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		/// <summary>
		/// A new client per call; each test closes its own.
		/// </summary>
		public BpwTaskListServiceClient TaskListClient()
		{
			return new BpwTaskListServiceClient(new BasicHttpBinding(), new EndpointAddress(Server.TaskListAddress));
		}

		public BpwNotificationServiceClient NotificationClient()
		{
			return new BpwNotificationServiceClient(new BasicHttpBinding(), new EndpointAddress(Server.NotificationAddress));
		}

		/// <summary>
		/// Runs once, after the last test of the class.
		/// </summary>
		public void Dispose()
		{
			Server.Dispose();
		}
	}
}
