// Stand-in for RalviVik.WAFServices.Clients (maker's WAF services client library): WCF clients of the settings
// service and of the workflow design service.
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using RalviVik.WAFServices.DataContracts.Web;
using RalviVik.WAFServices.Interface;
using RalviVik.WAFServices.Interfaces.BpwDesignService;

namespace RalviVik.WAFServices.Clients
{
	public class SettingsServiceClient : ClientBase<ISettingsService>, ISettingsService
	{
		public SettingsServiceClient(Binding binding, EndpointAddress address)
			: base(binding, address)
		{
		}

		/// <summary>Whether the owner of this client logs in again by itself when its session runs out.</summary>
		public bool AutoRelog { get; set; }

		public ClientServiceSession Login(string userName, string password, string organization)
		{
			return Channel.Login(userName, password, organization);
		}

		public ClientServiceSession LoginWithWindowsAuthentication(string organization)
		{
			return Channel.LoginWithWindowsAuthentication(organization);
		}

		public string CreateLoginToken(ClientServiceSession session, TokenDetails tokenDetails)
		{
			return Channel.CreateLoginToken(session, tokenDetails);
		}

		public VersionInfo GetVersionInfo()
		{
			return Channel.GetVersionInfo();
		}

		public List<WebConnectionHeader> GetWebConnectionHeaders(ClientServiceSession session, string connectionName)
		{
			return Channel.GetWebConnectionHeaders(session, connectionName);
		}
	}

	public class BpwDesignServiceClient : ClientBase<IBpwDesignService>, IBpwDesignService
	{
		public BpwDesignServiceClient(Binding binding, EndpointAddress address)
			: base(binding, address)
		{
		}

		public bool WorkflowNameExists(ClientServiceSession session, string name)
		{
			return Channel.WorkflowNameExists(session, name);
		}
	}
}
