// Stand-in for RalviVik.WAFServices.DataContracts.Web of the maker's WAF services data contracts: a web
// connection and the addresses of its modules.
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RalviVik.WAFServices.DataContracts.Web
{
	[DataContract]
	public enum WebConnectionModules
	{
		[EnumMember] WebClient,
		[EnumMember] Platform
	}

	[DataContract]
	public class WebConnectionHeader
	{
		[DataMember] public string Name { get; set; }
		[DataMember] public Dictionary<WebConnectionModules, string> ModuleURLs { get; set; }
	}
}
