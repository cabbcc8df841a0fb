// Stand-in for RalviVik.Communication.Server (DataServer, ClientSession, IBusinessProcessWorkflowServerHandler)
// of the maker's host framework: a handler bound to the session of the client it serves.
using System;

namespace RalviVik.Communication.Server
{
	public class ClientSession
	{
		public ClientSession(string userName)
		{
			SessionId = Guid.NewGuid();
			UserName = userName;
		}

		public Guid SessionId { get; private set; }
		public string UserName { get; private set; }
	}

	public class DataServer
	{
		public DataServer()
		{
		}

		public DataServer(ClientSession session)
		{
			Session = session;
		}

		public ClientSession Session { get; private set; }
	}

	/// <summary>Marks the handler of the business process workflow server.</summary>
	public interface IBusinessProcessWorkflowServerHandler
	{
	}
}
