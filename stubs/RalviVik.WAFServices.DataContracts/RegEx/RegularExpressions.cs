// Stand-in for RalviVik.WAFServices.DataContracts.RegEx (maker's WAF services data contracts): the regular
// expressions (field entry masks) an organization keeps and the query that selects them.
using System;
using System.Runtime.Serialization;

namespace RalviVik.WAFServices.DataContracts.RegEx
{
	[DataContract]
	public class RegExQuery
	{
		[DataMember] public Guid Guid { get; set; }
	}

	[DataContract]
	public class RegularExpressionHeader
	{
		/// <summary>Null until the settings service has stored the expression.</summary>
		[DataMember] public int? ID { get; set; }
		[DataMember] public Guid Guid { get; set; }
		[DataMember] public string Name { get; set; }
		[DataMember] public string Expression { get; set; }
	}

	[DataContract]
	public class RegularExpression
	{
		public RegularExpression()
		{
			Header = new RegularExpressionHeader();
		}

		[DataMember] public RegularExpressionHeader Header { get; set; }
		[DataMember] public string ErrorText { get; set; }
	}
}
