// Stand-in for RalviVik.WAFServices (ClientServiceSession, TokenDetails, TokenType, VersionInfo) of the maker's
// WAF services data contracts: the session a settings-service login opens, and what a login token is made for.
using System;
using System.Runtime.Serialization;

namespace RalviVik.WAFServices
{
	[DataContract]
	public class ClientServiceSession
	{
		[DataMember] public Guid SessionId { get; set; }
		[DataMember] public string UserName { get; set; }
		[DataMember] public string Organization { get; set; }
		[DataMember] public Guid OrganizationGuid { get; set; }
	}

	[DataContract]
	public enum TokenType
	{
		[EnumMember] LogIn,
		[EnumMember] ReLogin
	}

	[DataContract]
	public class TokenDetails
	{
		[DataMember] public TokenType Usage { get; set; }
		[DataMember] public TimeSpan Lifetime { get; set; }
	}

	[DataContract]
	public class VersionInfo
	{
		[DataMember] public string AssemblyVersion { get; set; }
	}
}
