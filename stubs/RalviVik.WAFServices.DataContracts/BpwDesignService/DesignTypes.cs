// Stand-in for design-service data contracts of RalviVik.WAFServices.DataContracts.BpwDesignService (maker's WAF
// services data contracts): a data column of a file cabinet or table, and the operator of a condition.
using System;
using System.Runtime.Serialization;

namespace RalviVik.WAFServices.DataContracts.BpwDesignService
{
	[DataContract]
	public class DataField
	{
		[DataMember] public string Name { get; set; }
		/// <summary>The name the column is shown under.</summary>
		[DataMember] public string DisplayName { get; set; }
		[DataMember] public DataTypeEnum DataType { get; set; }
		[DataMember] public int Length { get; set; }
		/// <summary>The column's name in its database.</summary>
		[DataMember] public string RalviVikDBName { get; set; }
		/// <summary>The name of the file cabinet field type the column matches (null when it matches none).</summary>
		[DataMember] public string RalviVikType { get; set; }
		/// <summary>The assembly-qualified name of the .NET type of the column's values.</summary>
		[DataMember] public string TypeValueAssembly { get; set; }
	}

	/// <summary>
	/// The operator of a condition: the names of the publish filters (Equal … Changed) and those of the
	/// designer's condition editor (Equals … StartsWith).
	/// </summary>
	[DataContract]
	public enum OperationType
	{
		[EnumMember] Equal,
		[EnumMember] NotEqual,
		[EnumMember] More,
		[EnumMember] MoreOrEqual,
		[EnumMember] Less,
		[EnumMember] LessOrEqual,
		[EnumMember] Contains,
		[EnumMember] Begins,
		[EnumMember] Ends,
		[EnumMember] Empty,
		[EnumMember] NotEmpty,
		[EnumMember] Changed,
		[EnumMember] Equals,
		[EnumMember] NotEquals,
		[EnumMember] GreaterThanTo,
		[EnumMember] GreaterThanOrEqualsTo,
		[EnumMember] LessThanTo,
		[EnumMember] LessThanOrEqualTo,
		[EnumMember] StartsWith,
		[EnumMember] EndsWith,
		[EnumMember] IsEmpty,
		[EnumMember] IsNotEmpty,
		[EnumMember] HasChanged
	}
}
