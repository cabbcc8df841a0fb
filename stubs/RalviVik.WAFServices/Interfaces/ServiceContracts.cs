// Stand-in for the service contracts of the maker's WAF services: the settings service (login, login tokens,
// version, web connections) and the workflow design service, with the operations their callers use.
using System.Collections.Generic;
using System.ServiceModel;
using RalviVik.WAFServices.DataContracts.Web;

namespace RalviVik.WAFServices.Interface
{
	[ServiceContract(Namespace = "http://schemas.example/wafservices")]
	public interface ISettingsService
	{
		[OperationContract]
		ClientServiceSession Login(string userName, string password, string organization);

		[OperationContract]
		ClientServiceSession LoginWithWindowsAuthentication(string organization);

		[OperationContract]
		string CreateLoginToken(ClientServiceSession session, TokenDetails tokenDetails);

		[OperationContract]
		VersionInfo GetVersionInfo();

		[OperationContract]
		List<WebConnectionHeader> GetWebConnectionHeaders(ClientServiceSession session, string connectionName);
	}
}

namespace RalviVik.WAFServices.Interfaces.BpwDesignService
{
	[ServiceContract(Namespace = "http://schemas.example/wafservices")]
	public interface IBpwDesignService
	{
		[OperationContract]
		bool WorkflowNameExists(ClientServiceSession session, string name);
	}
}
