// Stand-in for the maker's business-process-workflow server host: opens the stand-in services on 127.0.0.1,
// the task-list and notification services over BasicHttp, the duplex event broker over net.tcp.
using System;
using System.ServiceModel;
using RalviVik.Bpw.DataContracts.Services;

namespace RalviVik.Bpw.WorkflowServer
{
	public class WorkflowServerHost : IDisposable
	{
		private readonly ServiceHost host;

		public WorkflowServerHost(int port, int eventBrokerPort, int lockTimeOut = 10)
		{
			BaseAddress = string.Format("http://127.0.0.1:{0}/bpw/", port);
			EventBrokerAddress = string.Format("net.tcp://127.0.0.1:{0}/bpw/EventBroker", eventBrokerPort);
			Service = new WorkflowServerService(lockTimeOut, BaseAddress + "viewer");
			host = new ServiceHost(Service);
			host.AddServiceEndpoint(typeof(IBpwTaskListService), new BasicHttpBinding(), TaskListAddress);
			host.AddServiceEndpoint(typeof(IBpwNotificationService), new BasicHttpBinding(), NotificationAddress);
			host.AddServiceEndpoint(typeof(IEventBroker), CreateEventBrokerBinding(), EventBrokerAddress);
		}

		public WorkflowServerService Service { get; private set; }
		public string BaseAddress { get; private set; }
		public string TaskListAddress { get { return BaseAddress + "TaskList"; } }
		public string NotificationAddress { get { return BaseAddress + "Notification"; } }
		public string EventBrokerAddress { get; private set; }

		/// <summary>The binding a client of the event broker uses too.</summary>
		public static NetTcpBinding CreateEventBrokerBinding()
		{
			return new NetTcpBinding(SecurityMode.None);
		}

		public void Open()
		{
			host.Open();
		}

		/// <summary>Drops every connection at once, as a server that fails does.</summary>
		public void Abort()
		{
			host.Abort();
		}

		public void Dispose()
		{
			if (host.State == CommunicationState.Opened)
			{
				try { host.Close(TimeSpan.FromSeconds(2)); }
				catch (Exception) { host.Abort(); }
			}
			else
				host.Abort();
		}
	}
}
