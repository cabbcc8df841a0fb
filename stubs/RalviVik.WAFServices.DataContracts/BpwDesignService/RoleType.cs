// Stand-in for RalviVik.WAFServices.DataContracts.BpwDesignService.RoleType of the maker's WAF services
// data contracts: the role a user works in on the workflow server (names as the platform schema in 017 lists them).
using System.Runtime.Serialization;

namespace RalviVik.WAFServices.DataContracts.BpwDesignService
{
	[DataContract]
	public enum RoleType
	{
		[EnumMember] Designer,
		[EnumMember] Controller,
		[EnumMember] CommonUser
	}
}
