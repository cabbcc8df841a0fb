// Stand-in for RalviVik.WAFServices.DataContracts.SystemSettings (maker's WAF services data contracts): the
// headers of the database connections the settings service keeps, what each is used for, and the query
// that selects them through their relations.
using System;
using System.Runtime.Serialization;
using RalviVik.WAFServices.DataContracts.Relations;

namespace RalviVik.WAFServices.DataContracts.SystemSettings
{
	[Flags]
	[DataContract]
	public enum DatabaseConnectionUsage
	{
		[EnumMember] None = 0,
		[EnumMember] SystemDatabase = 1,
		[EnumMember] ExtListDatabase = 2
	}

	[DataContract]
	public class DatabaseConnectionHeader
	{
		/// <summary>Null until the settings service has stored the connection.</summary>
		[DataMember] public int? ID { get; set; }
		[DataMember] public Guid Guid { get; set; }
		[DataMember] public string Name { get; set; }
		[DataMember] public DatabaseConnectionUsage Usage { get; set; }
	}

	[DataContract]
	public class DatabaseConnectionQuery
	{
		/// <summary>The relation the connections must have (e.g. to an organization); null selects all.</summary>
		[DataMember] public ResourceRelationQuery Relations { get; set; }
	}
}
