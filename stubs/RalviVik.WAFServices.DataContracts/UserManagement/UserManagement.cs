// Stand-in for RalviVik.WAFServices.DataContracts.UserManagement (maker's WAF services data contracts): the
// headers of an organization's users, groups and roles and the queries that select them.
using System;
using System.Runtime.Serialization;

namespace RalviVik.WAFServices.DataContracts.UserManagement
{
	/// <summary>Selects users; an unset Guid (Guid.Empty) or Active (null) does not narrow the selection.</summary>
	[DataContract]
	public class UserQuery
	{
		[DataMember] public Guid Guid { get; set; }
		[DataMember] public bool? Active { get; set; }
	}

	[DataContract]
	public class UserHeader
	{
		[DataMember] public Guid Guid { get; set; }
		[DataMember] public string Name { get; set; }
		[DataMember] public string EMail { get; set; }
		[DataMember] public bool Active { get; set; }
	}

	[DataContract]
	public enum GroupTypes
	{
		[EnumMember] RalviVikGroup,
		[EnumMember] WindowsGroup
	}

	[DataContract]
	public class GroupQuery
	{
		[DataMember] public Guid Guid { get; set; }
	}

	[DataContract]
	public class GroupHeader
	{
		[DataMember] public Guid Guid { get; set; }
		[DataMember] public string Name { get; set; }
		[DataMember] public GroupTypes Type { get; set; }
	}

	[DataContract]
	public class RoleQuery
	{
		[DataMember] public Guid Guid { get; set; }
	}

	[DataContract]
	public class RoleHeader
	{
		[DataMember] public Guid Guid { get; set; }
		[DataMember] public string Name { get; set; }
	}
}
