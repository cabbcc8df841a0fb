// Stand-in for the enums of RalviVik.Bpw.DataContracts.Enums (maker's workflow server contracts), with the
// names their callers in 002, 016 and 017 use.
using System.Runtime.Serialization;
using RalviVik.Bpw.DataContracts.Properties;

namespace RalviVik.Bpw.DataContracts.Enums
{
	/// <summary>Kind of activity a decision is confirmed for.</summary>
	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public enum ActivityType
	{
		[EnumMember] General,
		[EnumMember] TaskExecute,
		[EnumMember] MassEdit
	}

	/// <summary>How a task's decision is stamped on its document.</summary>
	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public enum StampMode
	{
		[EnumMember] Independent,
		[EnumMember] Sidecar,
		[EnumMember] BEND_STAMP
	}

	/// <summary>
	/// How the designer logs in to the settings service: with the product's own user database (named
	/// AuthDb, RalviVik and DO2AUTH by its callers) or with the Windows account.
	/// </summary>
	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public enum AuthenticationMethod
	{
		[EnumMember] AuthDb,
		RalviVik = AuthDb,
		DO2AUTH = AuthDb,
		[EnumMember] Windows
	}

	/// <summary>Where a workflow task stands.</summary>
	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public enum TaskStateEnum
	{
		[EnumMember] Active,
		[EnumMember] Completed,
		[EnumMember] Cancelled
	}

	/// <summary>How a task's document is attached when it is sent or exported (None: not at all).</summary>
	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public enum DocumentExportType
	{
		[EnumMember] None,
		[EnumMember] Original,
		[EnumMember] Pdf
	}
}
