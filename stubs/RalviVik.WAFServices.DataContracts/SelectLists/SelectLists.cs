// Stand-in for RalviVik.WAFServices.DataContracts.SelectLists (maker's WAF services data contracts): the
// headers of an organization's select lists and the query that selects them.
using System;
using System.Runtime.Serialization;

namespace RalviVik.WAFServices.DataContracts.SelectLists
{
	[DataContract]
	public class SelectListQuery
	{
		[DataMember] public Guid Guid { get; set; }
	}

	[DataContract]
	public class SelectListHeader
	{
		[DataMember] public Guid Guid { get; set; }
		[DataMember] public string Name { get; set; }
	}
}
