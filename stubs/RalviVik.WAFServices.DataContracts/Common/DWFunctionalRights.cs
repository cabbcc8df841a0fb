// Stand-in for RalviVik.WAFServices.DataContracts.Common.DWFunctionalRights (maker's WAF services data
// contracts): a right of the organization's functional rights that the settings service checks for a user.
using System.Runtime.Serialization;

namespace RalviVik.WAFServices.DataContracts.Common
{
	[DataContract]
	public enum DWFunctionalRights
	{
		[EnumMember] WFA_WorkflowDesigner
	}
}
