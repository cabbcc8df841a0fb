// Stand-in for RalviVik.WAFServices.DataContracts.BpwDesignService.DataTypeEnum of the maker's WAF services
// data contracts: the data type of a task field, carrying every name its callers (002, 016, 017) use.
using System.Runtime.Serialization;

namespace RalviVik.WAFServices.DataContracts.BpwDesignService
{
	[DataContract]
	public enum DataTypeEnum
	{
		[EnumMember] String,
		[EnumMember] STRING,
		[EnumMember] Text,
		[EnumMember] Varchar,
		[EnumMember] FreeText,
		[EnumMember] FullText,
		[EnumMember] Int,
		[EnumMember] Integer,
		[EnumMember] Long,
		[EnumMember] Numeric,
		[EnumMember] Decimal,
		[EnumMember] Float,
		[EnumMember] Currency,
		[EnumMember] Date,
		[EnumMember] DateTime,
		[EnumMember] DATETIME,
		[EnumMember] DWDate,
		[EnumMember] User,
		[EnumMember] SingleUser,
		[EnumMember] UserOfGroup,
		[EnumMember] UsersFromGroup,
		[EnumMember] Role,
		[EnumMember] Roles,
		[EnumMember] SingleRole,
		[EnumMember] Rule,
		[EnumMember] SubstitutionRule,
		[EnumMember] SubstitutionRules,
		[EnumMember] PickList,
		[EnumMember] RightsList,
		[EnumMember] DWSelectListNumericFlex,
		[EnumMember] DWGroupingInfo,
		[EnumMember] Dimension,
		[EnumMember] Payment,
		[EnumMember] External,
		[EnumMember] FileCabinetData
	}
}
