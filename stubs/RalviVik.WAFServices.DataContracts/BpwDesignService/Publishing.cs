// Stand-in for the publish settings of RalviVik.WAFServices.DataContracts.BpwDesignService (maker's WAF services
// data contracts): which document changes start a published workflow, and the field filters before and
// after the change.
using System.Runtime.Serialization;

namespace RalviVik.WAFServices.DataContracts.BpwDesignService
{
	[DataContract]
	public enum DocumentChangeRuleKind
	{
		[EnumMember] NewDocuments,
		[EnumMember] ModifiedDocuments,
		[EnumMember] Both
	}

	/// <summary>An operator with the name it is shown and stored under.</summary>
	[DataContract]
	public class LogicalOperation
	{
		public LogicalOperation()
		{
		}

		public LogicalOperation(OperationType operationType, string name)
		{
			OperationType = operationType;
			Name = name;
		}

		[DataMember] public OperationType OperationType { get; set; }
		[DataMember] public string Name { get; set; }

		public override string ToString()
		{
			return Name;
		}
	}

	/// <summary>A condition on one document field.</summary>
	[DataContract]
	public class FilterField
	{
		[DataMember] public string Name { get; set; }
		[DataMember] public LogicalOperation Operand { get; set; }
		[DataMember] public string Value { get; set; }
	}

	/// <summary>Field conditions and how they combine (the name of the combining choice).</summary>
	[DataContract]
	public class Filter
	{
		public Filter()
		{
			DocFields = new FilterField[0];
		}

		[DataMember] public FilterField[] DocFields { get; set; }
		[DataMember] public string TypeCombining { get; set; }
	}

	[DataContract]
	public class PublishSettings
	{
		public PublishSettings()
		{
			Filter = new Filter();
			FilterAfter = new Filter();
		}

		[DataMember] public DocumentChangeRuleKind TriggersFor { get; set; }
		/// <summary>Conditions on the document before the change.</summary>
		[DataMember] public Filter Filter { get; set; }
		/// <summary>Conditions on the document after the change.</summary>
		[DataMember] public Filter FilterAfter { get; set; }
	}
}
