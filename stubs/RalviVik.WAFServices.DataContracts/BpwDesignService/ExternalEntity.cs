// Stand-in for RalviVik.WAFServices.DataContracts.BpwDesignService.ExternalEntity/ExternalEntityType of the
// maker's WAF services data contracts: a user, role, rule or list that a workflow field points at.
using System;
using System.Runtime.Serialization;

namespace RalviVik.WAFServices.DataContracts.BpwDesignService
{
	[DataContract]
	public enum ExternalEntityType
	{
		[EnumMember] User,
		[EnumMember] RalviVikUser,
		[EnumMember] Role,
		[EnumMember] SubstitutionRule,
		[EnumMember] SubstitutionRuleBlanket,
		[EnumMember] Organization,
		[EnumMember] ExternalList
	}

	[DataContract]
	public class ExternalEntity
	{
		/// <summary>Looks up the entity's current id, name and type (null when it is unknown).</summary>
		public delegate ExternalEntity RefreshDelegate(ExternalEntity entity);

		[DataMember] public Guid Guid { get; set; }
		[DataMember] public string Name { get; set; }
		[DataMember] public ExternalEntityType EntityType { get; set; }

		/// <summary>
		/// Fills the entity from the lookup; unless forced, only an entity that lacks its id or name is looked up.
		/// </summary>
		public void Refresh(RefreshDelegate lookup, bool forceRefresh)
		{
			if (lookup == null || (!forceRefresh && Guid != Guid.Empty && !string.IsNullOrEmpty(Name)))
				return;
			var current = lookup(this);
			if (current == null)
				return;
			Guid = current.Guid;
			Name = current.Name;
			EntityType = current.EntityType;
		}

		/// <summary>True for an entity that points at nothing (no id and no name).</summary>
		public bool IsEmpty
		{
			get { return Guid == Guid.Empty && string.IsNullOrEmpty(Name); }
		}

		public void Clear()
		{
			Guid = Guid.Empty;
			Name = null;
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
