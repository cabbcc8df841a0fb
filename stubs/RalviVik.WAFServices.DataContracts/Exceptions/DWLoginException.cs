// Stand-in for RalviVik.WAFServices.Exceptions (DWLoginException, LoginFailedReason) of the maker's WAF
// services data contracts: the fault detail a settings-service login fails with, and why it failed.
using System.Runtime.Serialization;

namespace RalviVik.WAFServices.Exceptions
{
	[DataContract]
	public enum LoginFailedReason
	{
		[EnumMember] WrongUserNameOrPassword,
		[EnumMember] ServiceDown
	}

	[DataContract]
	public class DWLoginException
	{
		[DataMember] public LoginFailedReason Reason { get; set; }
		[DataMember] public string Message { get; set; }
	}
}
