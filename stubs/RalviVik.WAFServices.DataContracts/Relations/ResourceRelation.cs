// Stand-in for RalviVik.WAFServices.DataContracts.Relations (maker's WAF services data contracts): the relations
// the settings service keeps between its resources (a user's roles, a group's users, an organization's
// database connections, ...) and the query that selects them.
using System;
using System.Runtime.Serialization;

namespace RalviVik.WAFServices.DataContracts.Relations
{
	[DataContract]
	public enum RelationSettingsType
	{
		[EnumMember] User,
		[EnumMember] Role,
		[EnumMember] Group,
		[EnumMember] GroupOrUser,
		[EnumMember] Organization,
		[EnumMember] DatabaseConnection,
		[EnumMember] BpwFilter,
		UserManagement = User,
		RoleManagement = Role
	}

	[DataContract]
	public class ResourceRelation
	{
		[DataMember] public Guid SourceID { get; set; }
		[DataMember] public RelationSettingsType SourceType { get; set; }
		[DataMember] public Guid TargetID { get; set; }
		[DataMember] public RelationSettingsType TargetType { get; set; }
	}

	/// <summary>Selects relations by their types and, where set (not Guid.Empty), their source and target.</summary>
	[DataContract]
	public class ResourceRelationQuery
	{
		[DataMember] public Guid SourceID { get; set; }
		[DataMember] public RelationSettingsType SourceType { get; set; }
		[DataMember] public Guid TargetID { get; set; }
		[DataMember] public RelationSettingsType TargetType { get; set; }
	}
}
