// Stand-in for RalviVik.WAFServices.DataContracts.Organization (maker's WAF services data contracts): an
// organization's substitution lists and rules and the queries that select them.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RalviVik.WAFServices.DataContracts.Organization
{
	[DataContract]
	public class SubstitutionListQuery
	{
		[DataMember] public Guid Guid { get; set; }
	}

	[DataContract]
	public class SubstitutionListHeader
	{
		[DataMember] public Guid Guid { get; set; }
		[DataMember] public string Name { get; set; }
	}

	/// <summary>A substitution list: its header and the ids of its rules, in order.</summary>
	[DataContract]
	public class SubstitutionList
	{
		public SubstitutionList()
		{
			Header = new SubstitutionListHeader();
			Rules = new List<Guid>();
		}

		[DataMember] public Guid Guid { get; set; }
		[DataMember] public SubstitutionListHeader Header { get; set; }
		[DataMember] public List<Guid> Rules { get; set; }
	}

	[DataContract]
	public class SubstitutionRuleQuery
	{
		[DataMember] public Guid Guid { get; set; }
	}

	[DataContract]
	public class SubstitutionRuleHeader
	{
		[DataMember] public Guid Guid { get; set; }
		[DataMember] public string Name { get; set; }
	}
}
