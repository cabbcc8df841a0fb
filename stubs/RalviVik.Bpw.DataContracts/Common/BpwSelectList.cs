// Stand-in for BpwSelectList/SelectListItem of RalviVik.Bpw.DataContracts.Common (maker's workflow server
// contracts): a named pick list of entries for a task field.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using RalviVik.Bpw.DataContracts.Properties;

namespace RalviVik.Bpw.DataContracts.Common
{
	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public class SelectListItem
	{
		[DataMember] public Guid Id { get; set; }
		[DataMember] public string Name { get; set; }

		/// <summary>The designer's select-list controls show and take an item by its text.</summary>
		public override string ToString() { return Name; }
	}

	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public class BpwSelectList
	{
		[DataMember] public Guid Id { get; set; }
		[DataMember] public string Name { get; set; }
		[DataMember] public List<SelectListItem> Items { get; set; }
	}

	/// <summary>The groups, roles and substitution lists a task may be assigned to.</summary>
	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public class AssignToEntities
	{
		[DataMember] public List<BpwSelectList> Groups { get; set; }
		[DataMember] public BpwSelectList Roles { get; set; }
		[DataMember] public List<BpwSelectList> SubstitutionLists { get; set; }
	}
}
