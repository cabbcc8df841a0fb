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
		/// <summary>The logged-in user's name.</summary>
		[DataMember] public string User { get; set; }
		[DataMember] public Guid UserGuid { get; set; }
		[DataMember] public string Organization { get; set; }
		[DataMember] public Guid OrganizationGuid { get; set; }

		/// <summary>The same as User.</summary>
		public string UserName
		{
			get { return User; }
			set { User = value; }
		}
	}

	[DataContract]
	public enum TokenType
	{
		[EnumMember] LogIn,
		[EnumMember] ReLogin,
		/// <summary>A token for the platform's REST services.</summary>
		[EnumMember] REST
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
