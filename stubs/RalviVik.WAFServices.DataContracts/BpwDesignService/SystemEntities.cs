// Stand-in for the organization entities of RalviVik.WAFServices.DataContracts.BpwDesignService (maker's WAF
// services data contracts) that the workflow server keeps as its system scope: users, roles, groups, file
// cabinets and substitution lists.
using System;
using System.Runtime.Serialization;

namespace RalviVik.WAFServices.DataContracts.BpwDesignService
{
	[DataContract]
	public class RalviVikUser
	{
		[DataMember] public Guid Guid { get; set; }
		[DataMember] public string Name { get; set; }
		[DataMember] public string EMail { get; set; }
	}

	[DataContract]
	public class RalviVikRole
	{
		[DataMember] public Guid Guid { get; set; }
		[DataMember] public string Name { get; set; }
	}

	[DataContract]
	public class RalviVikGroup
	{
		[DataMember] public Guid Guid { get; set; }
		[DataMember] public string Name { get; set; }
	}

	[DataContract]
	public class RalviVikFileCabinet
	{
		[DataMember] public Guid ID { get; set; }
		[DataMember] public string Name { get; set; }
	}

	[DataContract]
	public class SubstitutionList
	{
		[DataMember] public Guid Guid { get; set; }
		[DataMember] public string Name { get; set; }
	}
}
