// Stand-in for design-service data contracts of RalviVik.WAFServices.DataContracts.BpwDesignService (maker's WAF
// services data contracts): a workflow's version, a data column of a file cabinet or table, and the operator
// of a condition.
using System;
using System.Runtime.Serialization;

namespace RalviVik.WAFServices.DataContracts.BpwDesignService
{
	[DataContract]
	public class WorkflowVersion
	{
		[DataMember] public Guid Guid { get; set; }
		[DataMember] public Guid WorkflowGuid { get; set; }
		[DataMember] public int Version { get; set; }
		[DataMember] public string Definition { get; set; }
	}

	[DataContract]
	public class DataField
	{
		[DataMember] public string Name { get; set; }
		[DataMember] public DataTypeEnum DataType { get; set; }
		[DataMember] public int Length { get; set; }
	}

	[DataContract]
	public enum OperationType
	{
		[EnumMember] Equal,
		[EnumMember] NotEqual,
		[EnumMember] Greater,
		[EnumMember] GreaterOrEqual,
		[EnumMember] Less,
		[EnumMember] LessOrEqual,
		[EnumMember] Contains
	}
}
